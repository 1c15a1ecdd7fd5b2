// Stands in for the CAD application's selection prompt (IntelliCAD.EditorInput): its options, its result,
// its events, Editor.GetSelection, SelectAll and the implied selection.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;

namespace IntelliCAD.EditorInput
{
	public class PromptSelectionOptions
	{
		public string MessageForAdding { get; set; }
		public bool SingleOnly { get; set; }
		public bool AllowSubSelections { get; set; }
		public bool RejectObjectsFromNonCurrentSpace { get; set; }
	}

	public class PromptSelectionResult
	{
		internal PromptSelectionResult(PromptStatus status, SelectionSet value = null)
		{
			Status = status;
			Value = value;
		}

		public PromptStatus Status { get; }
		public SelectionSet Value { get; }
	}

	public delegate void PromptSelectionOptionsEventHandler(object sender, PromptSelectionOptionsEventArgs e);
	public delegate void PromptSelectionResultEventHandler(object sender, PromptSelectionResultEventArgs e);

	public class PromptSelectionOptionsEventArgs : EventArgs
	{
		internal PromptSelectionOptionsEventArgs()
		{
		}
	}

	public class PromptSelectionResultEventArgs : EventArgs
	{
		internal PromptSelectionResultEventArgs()
		{
		}
	}

	public partial class Editor
	{
		public event PromptSelectionOptionsEventHandler PromptingForSelection;
		public event PromptSelectionResultEventHandler PromptedForSelection;

		/// <summary>The selection a command starts with; it lasts until the end of the next command.</summary>
		internal SelectionSet ImpliedSelection { get; set; }

		public PromptSelectionResult GetSelection(PromptSelectionOptions options)
		{
			return GetSelection(options, null);
		}

		/// <summary>
		/// The implied selection when there is one (taken at once, without asking); else reads handles in hex
		/// split by spaces, L (the last entity) or ALL (every entity of the current space), and keeps those
		/// the filter lets through (OK; Error when none is left). Enter gives None, esc Cancel.
		/// </summary>
		public PromptSelectionResult GetSelection(PromptSelectionOptions options, SelectionFilter filter)
		{
			PromptingForSelection?.Invoke(this, new PromptSelectionOptionsEventArgs());
			PromptSelectionResult result;
			if (ImpliedSelection != null)
			{
				result = Filtered(ImpliedSelection.GetObjectIds(), filter);
				ImpliedSelection = null;
			}
			else
			{
				string input = Ask((options.MessageForAdding ?? "\nSelect objects") + ": ");
				if (input == null)
					result = new PromptSelectionResult(PromptStatus.Cancel);
				else if (input.Length == 0)
					result = new PromptSelectionResult(PromptStatus.None);
				else
				{
					var ids = new List<ObjectId>();
					foreach (string word in input.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
						if (word.Equals("ALL", StringComparison.OrdinalIgnoreCase))
							ids.AddRange(CurrentSpace());
						else
							ids.Add(Pick(word));
					result = Filtered(ids, filter);
				}
			}
			PromptedForSelection?.Invoke(this, new PromptSelectionResultEventArgs());
			return result;
		}

		public void SetImpliedSelection(SelectionSet selectionSet)
		{
			ImpliedSelection = selectionSet;
		}

		PromptSelectionResult Filtered(IEnumerable<ObjectId> ids, SelectionFilter filter)
		{
			ObjectId[] selected = ids.Where(id => !id.IsNull).Distinct().Where(id => filter == null || filter.Matches(id.Open(OpenMode.ForRead))).ToArray();
			if (selected.Length == 0)
			{
				WriteMessage("\n0 found");
				return new PromptSelectionResult(PromptStatus.Error);
			}
			return new PromptSelectionResult(PromptStatus.OK, previous = new SelectionSet(selected));
		}
	
		public PromptSelectionResult GetSelection(SelectionFilter filter)
		{
			return GetSelection(new PromptSelectionOptions(), filter);
		}
}
}
