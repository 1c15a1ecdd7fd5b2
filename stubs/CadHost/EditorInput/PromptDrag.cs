// Stands in for the CAD application's drag of a selection (IntelliCAD.EditorInput.Editor.Drag): its
// options, the callback that moves the preview, and the drag itself.
using Teigha.Geometry;

namespace IntelliCAD.EditorInput
{
	/// <summary>Gives the transform that takes the selection to the current point, or NoChange or Cancel.</summary>
	public delegate SamplerStatus DragCallback(Point3d current, ref Matrix3d transformation);

	public class PromptDragOptions : PromptOptions
	{
		public PromptDragOptions(SelectionSet selection, string message, DragCallback callback) : base(message)
		{
			Callback = callback;
		}

		internal DragCallback Callback { get; }
		public bool AllowNone { get; set; }
	}

	public partial class Editor
	{
		/// <summary>
		/// Reads a point as GetPoint does and hands it to the callback, which would move the preview of the
		/// selection there (nothing is drawn). The point (OK); Enter gives None, esc or a callback's Cancel gives Cancel.
		/// </summary>
		public PromptPointResult Drag(SelectionSet selection, string message, DragCallback callback)
		{
			return Drag(new PromptDragOptions(selection, message, callback) { AllowNone = true });
		}

		/// <summary>As above; Enter gives None only with AllowNone.</summary>
		public PromptPointResult Drag(PromptDragOptions options)
		{
			PromptPointResult result = GetPoint(new PromptPointOptions(options.Message) { AllowNone = options.AllowNone });
			if (result.Status != PromptStatus.OK)
				return result;
			var transformation = new Matrix3d();
			return options.Callback(result.Value, ref transformation) == SamplerStatus.Cancel ? new PromptPointResult(PromptStatus.Cancel) : result;
		}
	}
}
