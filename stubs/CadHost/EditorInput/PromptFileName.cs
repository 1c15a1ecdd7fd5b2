// Stands in for the CAD application's file name prompts (IntelliCAD.EditorInput): their options, their result and Editor.GetFileNameForOpen and GetFileNameForSave.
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

		/// <summary>The file dialog's settings; the file is typed at the prompt, so they are kept only.</summary>
		public string DialogCaption { get; set; }
		public string DialogName { get; set; }
		public int FilterIndex { get; set; }
		public bool TransferRemoteFiles { get; set; }
	}

	public class PromptSaveFileOptions : PromptOpenFileOptions
	{
		public PromptSaveFileOptions(string message) : base(message)
		{
		}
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

		/// <summary>The file to save to, typed at the prompt as for GetFileNameForOpen.</summary>
		public PromptFileNameResult GetFileNameForSave(PromptSaveFileOptions options)
		{
			return GetFileNameForOpen(options);
		}
	}
}
