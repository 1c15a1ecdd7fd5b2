// Stands in for the CAD application's string and keyword prompts (IntelliCAD.EditorInput): their options,
// events and Editor methods; both answer with a PromptResult.
using System;

namespace IntelliCAD.EditorInput
{
	public class PromptStringOptions : PromptOptions
	{
		public PromptStringOptions(string message) : base(message)
		{
		}
	}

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

		/// <summary>The line typed (Enter gives an empty string), or Cancel on esc.</summary>
		public PromptResult GetString(string message)
		{
			PromptingForString?.Invoke(this, new PromptStringOptionsEventArgs());
			string input = Ask(new PromptStringOptions(message).Prompt);
			var result = new PromptResult(input == null ? PromptStatus.Cancel : PromptStatus.OK, input);
			PromptedForString?.Invoke(this, new PromptStringResultEventArgs());
			return result;
		}

		/// <summary>One of the keywords (or its unique start), as the string result; anything else is asked again.</summary>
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
