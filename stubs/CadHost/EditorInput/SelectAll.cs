// Stands in for the CAD application's editor (IntelliCAD.EditorInput.Editor): selecting with a filter alone, and every entity a filter lets through.
using System.Linq;
using Teigha.DatabaseServices;

namespace IntelliCAD.EditorInput
{
	public partial class Editor
	{
		public PromptSelectionResult GetSelection(SelectionFilter filter)
		{
			return GetSelection(new PromptSelectionOptions(), filter);
		}

		/// <summary>Every entity of the current space that the filter lets through (OK; Error when there is none).</summary>
		public PromptSelectionResult SelectAll(SelectionFilter filter)
		{
			ObjectId[] ids = CurrentSpace().Where(id => filter == null || filter.Matches(id.Open(OpenMode.ForRead))).ToArray();
			return ids.Length == 0 ? new PromptSelectionResult(PromptStatus.Error) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(ids));
		}
	}
}
