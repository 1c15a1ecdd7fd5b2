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

		/// <summary>The message shows the keywords itself; the global keywords are split by spaces.</summary>
		public PromptKeywordOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords)
		{
			foreach (string keyword in globalKeywords.Split(' '))
				Keywords.Add(keyword);
		}

		public bool AllowNone { get; set; }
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

		/// <summary>Reads one of the keywords (or its unique start) as OK; Enter gives the default keyword (OK) or, with AllowNone, None; esc gives Cancel; anything else is asked again.</summary>
		public PromptResult GetKeywords(PromptKeywordOptions options)
		{
			string prompt = options.AppendKeywordsToMessage ? options.Prompt :
				options.Message.TrimEnd(' ', ':') + (options.Keywords.Default == null ? "" : " <" + options.Keywords.Default + ">") + ": ";
			PromptingForKeyword?.Invoke(this, new PromptKeywordOptionsEventArgs());
			PromptResult result;
			while (true)
			{
				string input = Ask(prompt);
				string keyword = String.IsNullOrEmpty(input) ? null : options.Keywords.Match(input);
				if (input == null || keyword != null)
					result = new PromptResult(input == null ? PromptStatus.Cancel : PromptStatus.OK, keyword);
				else if (input.Length == 0 && options.Keywords.Default != null)
					result = new PromptResult(PromptStatus.OK, options.Keywords.Default);
				else if (input.Length == 0 && options.AllowNone)
					result = new PromptResult(PromptStatus.None, null);
				else
				{
					WriteMessage("\nInvalid option keyword.");
					continue;
				}
				break;
			}
			PromptedForKeyword?.Invoke(this, new PromptStringResultEventArgs());
			return result;
		}

		public PromptResult GetKeywords(string message, params string[] globalKeywords)
		{
			var options = new PromptKeywordOptions(message) { AppendKeywordsToMessage = true };
			foreach (string keyword in globalKeywords)
				options.Keywords.Add(keyword);
			return GetKeywords(options);
		}
	}
}
