// Stands in for the CAD application's text prompt (IntelliCAD.EditorInput): its options and Editor.GetString.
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
			string input = Ask(message);
			return new PromptResult(input == null ? PromptStatus.Cancel : input.Length == 0 ? PromptStatus.None : PromptStatus.OK, input);
		}

		public PromptResult GetString(PromptStringOptions options)
		{
			return GetString(options.Prompt);
		}
	}
}
