// Stands in for the CAD application's file save dialog (IntelliCAD.Windows.SaveFileDialog): the WinForms one, for a file of one extension.
using System.Windows.Forms;

namespace IntelliCAD.Windows
{
	public class SaveFileDialog
	{
		public enum SaveFileDialogFlags
		{
			DefaultIsFolder = 1
		}

		readonly System.Windows.Forms.SaveFileDialog dialog;

		/// <summary>With DefaultIsFolder the default name is the folder to start in, else the file name offered.</summary>
		public SaveFileDialog(string title, string defaultName, string extension, string dialogName, SaveFileDialogFlags flags)
		{
			bool folder = (flags & SaveFileDialogFlags.DefaultIsFolder) != 0;
			dialog = new System.Windows.Forms.SaveFileDialog
			{
				Title = title,
				InitialDirectory = folder ? defaultName : "",
				FileName = folder ? "" : defaultName,
				DefaultExt = extension,
				Filter = extension + " files (*." + extension + ")|*." + extension + "|All files (*.*)|*.*"
			};
		}

		public bool? ShowModal()
		{
			return dialog.ShowDialog() == DialogResult.OK;
		}

		public string Filename => dialog.FileName;
	}
}
