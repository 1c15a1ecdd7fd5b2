// Stands in for the CAD application's file name prompt (IntelliCAD.EditorInput): its options, its result and Editor.GetFileNameForOpen.
using System.IO;

namespace IntelliCAD.EditorInput
{
	public class PromptOpenFileOptions
	{
		public PromptOpenFileOptions(string message)
		{
			Message = message;
		}

		public string Message { get; set; }
		public string Filter { get; set; }
		public string InitialDirectory { get; set; }
	}

	public class PromptFileNameResult : PromptResult
	{
		internal PromptFileNameResult(PromptStatus status, string stringResult = null) : base(status, stringResult)
		{
		}
	}

	public partial class Editor
	{
		/// <summary>
		/// The file is typed at the prompt, as with file dialogs turned off: a name (taken in
		/// InitialDirectory when it is not rooted) gives OK with its full path; Enter gives None, esc Cancel.
		/// </summary>
		public PromptFileNameResult GetFileNameForOpen(PromptOpenFileOptions options)
		{
			string input = Ask("\n" + options.Message + ": ");
			if (input == null)
				return new PromptFileNameResult(PromptStatus.Cancel);
			if (input.Length == 0)
				return new PromptFileNameResult(PromptStatus.None);
			return new PromptFileNameResult(PromptStatus.OK, Path.GetFullPath(Path.Combine(options.InitialDirectory ?? "", input.Trim('"'))));
		}
	}
}
