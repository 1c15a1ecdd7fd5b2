// Stands in for the CAD application's keyword prompt (IntelliCAD.EditorInput): its options, the events of
// the text and keyword prompts and Editor.GetKeywords, which answers with a PromptResult.
using System;

namespace IntelliCAD.EditorInput
{
	public class PromptKeywordOptions : PromptOptions
	{
		public PromptKeywordOptions(string message) : base(message)
		{
		}
	}

	public delegate void PromptStringOptionsEventHandler(object sender, PromptStringOptionsEventArgs e);
	public delegate void PromptKeywordOptionsEventHandler(object sender, PromptKeywordOptionsEventArgs e);
	public delegate void PromptStringResultEventHandler(object sender, PromptStringResultEventArgs e);

	public class PromptStringOptionsEventArgs : EventArgs
	{
		internal PromptStringOptionsEventArgs()
		{
		}
	}

	public class PromptKeywordOptionsEventArgs : EventArgs
	{
		internal PromptKeywordOptionsEventArgs()
		{
		}
	}

	public class PromptStringResultEventArgs : EventArgs
	{
		internal PromptStringResultEventArgs()
		{
		}
	}

	public partial class Editor
	{
		public event PromptStringOptionsEventHandler PromptingForString;
		public event PromptStringResultEventHandler PromptedForString;
		public event PromptKeywordOptionsEventHandler PromptingForKeyword;
		public event PromptStringResultEventHandler PromptedForKeyword;

		/// <summary>One of the keywords (or its unique start), as the string result; esc cancels; anything else is asked again.</summary>
		public PromptResult GetKeywords(string message, params string[] globalKeywords)
		{
			var options = new PromptKeywordOptions(message) { AppendKeywordsToMessage = true };
			foreach (string keyword in globalKeywords)
				options.Keywords.Add(keyword);
			PromptingForKeyword?.Invoke(this, new PromptKeywordOptionsEventArgs());
			PromptResult result;
			while (true)
			{
				string input = Ask(options.Prompt);
				string keyword = String.IsNullOrEmpty(input) ? null : options.Keywords.Match(input);
				if (input == null || keyword != null)
				{
					result = new PromptResult(input == null ? PromptStatus.Cancel : PromptStatus.OK, keyword);
					break;
				}
				WriteMessage("\nInvalid option keyword.");
			}
			PromptedForKeyword?.Invoke(this, new PromptStringResultEventArgs());
			return result;
		}
	}
}
