// Stands in for the CAD application's file name prompts (IntelliCAD.EditorInput): their options, result and
// Editor methods, which show the WinForms file dialogs.
using System.Windows.Forms;

namespace IntelliCAD.EditorInput
{
	public class PromptOpenFileOptions : PromptOptions
	{
		public PromptOpenFileOptions(string message) : base(message)
		{
		}

		public string DialogCaption { get; set; }
		public string DialogName { get; set; }
		public string Filter { get; set; }
		public int FilterIndex { get; set; }
		public string InitialDirectory { get; set; }
		public bool TransferRemoteFiles { get; set; }
	}

	public class PromptSaveFileOptions : PromptOptions
	{
		public PromptSaveFileOptions(string message) : base(message)
		{
		}

		public string DialogCaption { get; set; }
		public string DialogName { get; set; }
		public string Filter { get; set; }
		public int FilterIndex { get; set; }
		public string InitialDirectory { get; set; }
	}

	/// <summary>The file name is the string result.</summary>
	public class PromptFileNameResult : PromptResult
	{
		internal PromptFileNameResult(PromptStatus status, string fileName) : base(status, fileName)
		{
		}
	}

	public partial class Editor
	{
		public PromptFileNameResult GetFileNameForOpen(PromptOpenFileOptions options)
		{
			return Choose(new OpenFileDialog(), options.DialogCaption ?? options.Message, options.Filter, options.FilterIndex, options.InitialDirectory);
		}

		public PromptFileNameResult GetFileNameForSave(PromptSaveFileOptions options)
		{
			return Choose(new SaveFileDialog(), options.DialogCaption ?? options.Message, options.Filter, options.FilterIndex, options.InitialDirectory);
		}

		/// <summary>The file chosen in the dialog (OK), or Cancel.</summary>
		static PromptFileNameResult Choose(FileDialog dialog, string caption, string filter, int filterIndex, string initialDirectory)
		{
			using (dialog)
			{
				dialog.Title = caption;
				dialog.Filter = filter;
				dialog.FilterIndex = filterIndex;
				dialog.InitialDirectory = initialDirectory;
				return dialog.ShowDialog() == DialogResult.OK ? new PromptFileNameResult(PromptStatus.OK, dialog.FileName) : new PromptFileNameResult(PromptStatus.Cancel, null);
			}
		}
	}
}
