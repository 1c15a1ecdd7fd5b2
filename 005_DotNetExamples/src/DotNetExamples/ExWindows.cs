/*
 * Opens the host's own dialogs from commands and reports the outcome on the command line. The
 * linetype, lineweight and color dialogs start from the drawing's current linetype, lineweight and
 * color, then print the chosen value. The open and save dialogs print the chosen file names. Each
 * command prints 'Dialog canceled.' when ShowModal does not return true.
 */
using System.IO;
using System; // IDisposable
using System.Drawing;
using System.Runtime.Versioning;

using IntelliCAD.ApplicationServices;
using IntelliCAD.Runtime;
using IntelliCAD.Windows;

using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;
using Teigha.Geometry;
using IntelliCAD.EditorInput;

using Utils = IntelliCAD.Internal.Utils;

namespace DotNetExamples
{	
	public static class ExWindows
	{
		[CommandMethod("ExLinetypeDialog")]
		public static void ExampleLinetypeDialog()
		{
			Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
			
			LinetypeDialog dialog = new LinetypeDialog();
			dialog.IncludeByBlockByLayer = true;
			dialog.Linetype = Application.DocumentManager.MdiActiveDocument.Database.Celtype;
			// ShowModal is compared with true, so a false or a null result both take the cancel
			// branch.
			if (dialog.ShowModal() == true)
			{
				editor.WriteMessage("\nSelected linetype Id: {0}", dialog.Linetype);
			}
			else
			{
                editor.WriteMessage("\nDialog canceled.");
        }
		}

		[CommandMethod("ExLineWeightDialog")]
		public static void ExampleLineWeightDialog()
		{
			Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
			
			var dlg = new LineWeightDialog();
			dlg.IncludeByBlockByLayer = true;
			// Starts the dialog on the drawing's current lineweight, so an immediate OK reports
			// that value unchanged.
			dlg.LineWeight = Application.DocumentManager.MdiActiveDocument.Database.Celweight;
			if (dlg.ShowModal() == true)
			{
				editor.WriteMessage("\nSelected LineWeight: {0}", dlg.LineWeight);
			}
			else
			{
				editor.WriteMessage("\nDialog canceled.");
			}
		}

		[CommandMethod("ExColorDialog")]
		public static void ExampleColorDialog()
		{
			Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
			
			ColorDialog dialog = new ColorDialog();
			dialog.IncludeByBlockByLayer = true;
			// Preselects the current color; the printed value is the dialog's Color after it
			// closes.
			dialog.Color = Application.DocumentManager.MdiActiveDocument.Database.Cecolor;
			if (dialog.ShowModal() == true)
			{
				editor.WriteMessage("\nSelected color: {0}", dialog.Color);
			}
			else
			{
				editor.WriteMessage("\nDialog canceled.");
			}
		}

		[CommandMethod("ExOpenFileDialog")]
		public static void ExampleOpenFileDialog()
		{			
			Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
			
			// AllowMultiple lets the dialog return several names, which GetFilenames lists one per
			// line; a null array prints only the header.
			var flags = OpenFileDialog.OpenFileDialogFlags.AllowMultiple;
			OpenFileDialog dialog = new OpenFileDialog("Title", "" /*Path*/, "dwg" /*Extension*/, "Dialog Name", flags);
			if (dialog.ShowModal() == true)
			{	
				editor.WriteMessage("\nSelected Files:");
				string[] files = dialog.GetFilenames();
				if (files != null)
				{
					foreach (string file in files)
					{
						editor.WriteMessage("\n  {0}", file);
					}
				}
			}
			else
			{
				editor.WriteMessage("\nDialog canceled.");
			}
		}

		[CommandMethod("ExSaveFileDialog")]
		public static void ExampleSaveFileDialog()
		{			
			Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
			
			var flags = SaveFileDialog.SaveFileDialogFlags.DefaultIsFolder;
			SaveFileDialog dialog = new SaveFileDialog("Title", "" /*Path*/, "dwg" /*Extension*/, "Dialog Name", flags);
			if (dialog.ShowModal() == true)
			{	
				// Only the single Filename is reported, unlike the open dialog's array of names.
				editor.WriteMessage("\nSelected File: {0}", dialog.Filename);
			}
			else
			{
				editor.WriteMessage("\nDialog canceled.");
			}
		}
	}
}
