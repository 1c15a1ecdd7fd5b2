// Stands in for the CAD application's selection prompt (IntelliCAD.EditorInput): its options, its result and Editor.GetSelection.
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

	public partial class Editor
	{
		/// <summary>
		/// Reads handles in hex split by spaces, L (the last entity) or ALL (every entity of the current
		/// space), and keeps those the filter lets through (OK; Error when none is left). Enter gives
		/// None, esc Cancel.
		/// </summary>
		public PromptSelectionResult GetSelection(PromptSelectionOptions options, SelectionFilter filter)
		{
			string input = Ask((options.MessageForAdding ?? "\nSelect objects") + ": ");
			if (input == null)
				return new PromptSelectionResult(PromptStatus.Cancel);
			if (input.Length == 0)
				return new PromptSelectionResult(PromptStatus.None);
			var ids = new List<ObjectId>();
			foreach (string word in input.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
				if (word.Equals("ALL", StringComparison.OrdinalIgnoreCase))
					ids.AddRange(CurrentSpace());
				else
					ids.Add(Pick(word));
			ids.RemoveAll(id => id.IsNull);
			ObjectId[] selected = ids.Distinct().Where(id => filter == null || filter.Matches(id.Open(OpenMode.ForRead))).ToArray();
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
