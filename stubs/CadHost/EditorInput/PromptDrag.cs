// Stands in for the CAD application's drag of a selection (IntelliCAD.EditorInput): its options, its
// callback and Editor.Drag. The point typed is where the cursor drags the selection to.
using Teigha.Geometry;

namespace IntelliCAD.EditorInput
{
	/// <summary>Works out the transform that brings the selection to the cursor's point.</summary>
	public delegate SamplerStatus DragCallback(Point3d pt, ref Matrix3d mat);

	public class PromptDragOptions : PromptOptions
	{
		public PromptDragOptions(SelectionSet selection, string message, DragCallback callback) : base(message)
		{
			Selection = selection;
			Callback = callback;
		}

		internal SelectionSet Selection { get; }
		internal DragCallback Callback { get; }
		public bool AllowNone { get; set; }
	}

	public partial class Editor
	{
		/// <summary>
		/// Reads the point the selection is dragged to and hands it to the callback, as the cursor would
		/// reach it; nothing is drawn and the selection stays where it is (the caller moves it).
		/// </summary>
		public PromptPointResult Drag(PromptDragOptions options)
		{
			PromptPointResult result = AskPoint(new PromptPointOptions(options.Message) { AllowNone = options.AllowNone });
			if (result.Status == PromptStatus.OK)
			{
				Matrix3d transform = Matrix3d.Identity;
				options.Callback(result.Value, ref transform);
			}
			return result;
		}
	}
}
