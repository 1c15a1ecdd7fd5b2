// Stands in for the CAD application's file open dialog (IntelliCAD.Windows.OpenFileDialog): the WinForms one, for files of one extension.
using System.Windows.Forms;

namespace IntelliCAD.Windows
{
	public class OpenFileDialog
	{
		public enum OpenFileDialogFlags
		{
			AllowMultiple = 1
		}

		readonly System.Windows.Forms.OpenFileDialog dialog;
		bool chosen;

		public OpenFileDialog(string title, string defaultName, string extension, string dialogName, OpenFileDialogFlags flags)
		{
			dialog = new System.Windows.Forms.OpenFileDialog
			{
				Title = title,
				InitialDirectory = defaultName,
				DefaultExt = extension,
				Filter = extension + " files (*." + extension + ")|*." + extension + "|All files (*.*)|*.*",
				Multiselect = (flags & OpenFileDialogFlags.AllowMultiple) != 0
			};
		}

		public bool? ShowModal()
		{
			return chosen = dialog.ShowDialog() == DialogResult.OK;
		}

		/// <summary>The files chosen; null unless the dialog was closed with Open.</summary>
		public string[] GetFilenames()
		{
			return chosen ? dialog.FileNames : null;
		}
	}
}
