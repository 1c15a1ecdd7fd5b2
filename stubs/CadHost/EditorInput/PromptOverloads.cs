// Stands in for the CAD application's editor (IntelliCAD.EditorInput.Editor): the short forms of its prompts, the UCS and the command prompt.
using Teigha.Geometry;

namespace IntelliCAD.EditorInput
{
	public partial class Editor
	{
		public PromptEntityResult GetEntity(string message)
		{
			return GetEntity(new PromptEntityOptions(message));
		}

		public PromptSelectionResult GetSelection()
		{
			return GetSelection(new PromptSelectionOptions(), null);
		}

		/// <summary>The host has no user coordinate systems: the UCS is the world's.</summary>
		public Matrix3d CurrentUserCoordinateSystem => Matrix3d.Identity;

		/// <summary>Shows the command prompt again, after messages written while none was asked.</summary>
		public void PostCommandPrompt()
		{
			WriteMessage("\nCommand: ");
		}
	}
}
