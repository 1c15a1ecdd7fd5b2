// Stands in for the CAD application's corner prompt (IntelliCAD.EditorInput): Editor.GetCorner, the other corner of a window.
using Teigha.Geometry;

namespace IntelliCAD.EditorInput
{
	public partial class Editor
	{
		/// <summary>Reads the other corner of a window from the base point, as a point prompt does (the rubber band is not drawn).</summary>
		public PromptPointResult GetCorner(string message, Point3d basePoint)
		{
			PromptingForCorner?.Invoke(this, new PromptPointOptionsEventArgs());
			PromptPointResult result = AskPoint(new PromptPointOptions(message) { UseBasePoint = true, BasePoint = basePoint });
			PromptedForCorner?.Invoke(this, new PromptPointResultEventArgs());
			return result;
		}
	}
}
