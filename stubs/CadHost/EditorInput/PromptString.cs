// Stands in for the CAD application's string prompt (IntelliCAD.EditorInput): its options and Editor.GetString.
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
		/// <summary>Reads the line typed (OK), esc gives Cancel.</summary>
		public PromptResult GetString(PromptStringOptions options)
		{
			string input = Ask(options.Prompt);
			return input == null ? new PromptResult(PromptStatus.Cancel, null) : new PromptResult(PromptStatus.OK, input);
		}
	}
}
