// Stands in for the CAD application's text prompt (IntelliCAD.EditorInput): its options, Editor.GetString and its events (beside PromptKeyword.cs).
namespace IntelliCAD.EditorInput
{
	public class PromptStringOptions : PromptOptions
	{
		public PromptStringOptions(string message) : base(message)
		{
		}
	}

	public partial class Editor
	{
		/// <summary>Reads a line of text (OK); Enter gives None, esc Cancel.</summary>
		public PromptResult GetString(string message)
		{
			PromptingForString?.Invoke(this, new PromptStringOptionsEventArgs());
			string input = Ask(message);
			var result = new PromptResult(input == null ? PromptStatus.Cancel : input.Length == 0 ? PromptStatus.None : PromptStatus.OK, input);
			PromptedForString?.Invoke(this, new PromptStringResultEventArgs());
			return result;
		}

		public PromptResult GetString(PromptStringOptions options)
		{
			return GetString(options.Prompt);
		}
	}
}
