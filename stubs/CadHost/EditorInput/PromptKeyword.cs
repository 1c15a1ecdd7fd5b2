// Stands in for the CAD application's keyword prompt (IntelliCAD.EditorInput): its options and Editor.GetKeywords.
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

	public partial class Editor
	{
		/// <summary>Reads one of the keywords (or its unique start) as OK; Enter gives the default keyword (OK) or, with AllowNone, None; esc gives Cancel.</summary>
		public PromptResult GetKeywords(PromptKeywordOptions options)
		{
			string prompt = options.AppendKeywordsToMessage ? options.Prompt :
				options.Message.TrimEnd(' ', ':') + (options.Keywords.Default == null ? "" : " <" + options.Keywords.Default + ">") + ": ";
			while (true)
			{
				string input = Ask(prompt);
				if (input == null)
					return new PromptResult(PromptStatus.Cancel, null);
				if (input.Length == 0 && options.Keywords.Default != null)
					return new PromptResult(PromptStatus.OK, options.Keywords.Default);
				if (input.Length == 0 && options.AllowNone)
					return new PromptResult(PromptStatus.None, null);
				string keyword = input.Length == 0 ? null : options.Keywords.Match(input);
				if (keyword != null)
					return new PromptResult(PromptStatus.OK, keyword);
				WriteMessage("\nInvalid option keyword.");
			}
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
