// Stands in for the CAD application's selections made without a prompt (IntelliCAD.EditorInput.Editor):
// all that a filter lets through, the last entity, and the previous selection.
using System.Linq;
using Teigha.DatabaseServices;

namespace IntelliCAD.EditorInput
{
	public partial class Editor
	{
		/// <summary>The last selection that a prompt or SelectAll made.</summary>
		SelectionSet previous;

		/// <summary>Every entity of the current space that the filter lets through (OK), or Error with no set when none is.</summary>
		public PromptSelectionResult SelectAll(SelectionFilter filter)
		{
			ObjectId[] selected = CurrentSpace().Where(id => filter.Matches(id.Open(OpenMode.ForRead))).ToArray();
			return selected.Length == 0 ? new PromptSelectionResult(PromptStatus.Error) :
				new PromptSelectionResult(PromptStatus.OK, previous = new SelectionSet(selected));
		}

		/// <summary>The entity last added to the current space (OK), or Error when there is none.</summary>
		public PromptSelectionResult SelectLast()
		{
			ObjectId last = CurrentSpace().LastOrDefault();
			return last.IsNull ? new PromptSelectionResult(PromptStatus.Error) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(new[] { last }));
		}

		/// <summary>The previous selection, less what has been erased since (OK), or Error when there is none.</summary>
		public PromptSelectionResult SelectPrevious()
		{
			ObjectId[] selected = previous?.GetObjectIds().Where(id => CurrentSpace().Contains(id)).ToArray();
			return selected == null || selected.Length == 0 ? new PromptSelectionResult(PromptStatus.Error) :
				new PromptSelectionResult(PromptStatus.OK, new SelectionSet(selected));
		}
	}
}
