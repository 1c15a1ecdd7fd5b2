/*
 * Collects independent commands and one LISP function built on host helper calls. They select the
 * first and last entity, save a bitmap of each picked block reference's definition, print through
 * the host's COM object, and convert a UCS point to display coordinates. Only the block-image
 * command holds state across steps: a transaction opened before its try, so the finally block
 * disposes it on every exit.
 */
using System; // IDisposable
using System.Windows.Forms;
using System.Drawing;
using System.Linq;


using IntelliCAD.ApplicationServices;
using IntelliCAD.Runtime;

using Teigha.Runtime;
using IntelliCAD.EditorInput;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using System.Runtime.Versioning;
using System.Runtime.InteropServices;

using Utils = IntelliCAD.Internal.Utils;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace DotNetExamples
{    
    [SupportedOSPlatform("windows")]
    public static class ExUtils
    {
        [CommandMethod("ExSelectEntities")]
        public static void ExSelectEntities()
        {
            ObjectId[] objIds = { Utils.EntFirst(), Utils.EntLast() };

            // select first and last entity in database
            Utils.SelectObjects(objIds);

            // set focus to graphics window
            Utils.SetFocusToDwgView();
        }

		[CommandMethod("ExCreateBlockImage")]
		public static void ExCreateBlockImage()
		{
            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;                    
            Database database = HostApplicationServices.WorkingDatabase;            
            Transaction transaction = database.TransactionManager.StartTransaction();
            try
            {
                // Group code 0 with 'INSERT' limits the selection to block references, so each id
                // below can be read as a BlockReference.
                TypedValue[] typedValues = new TypedValue[] { new TypedValue((int)DxfCode.Start, "INSERT") };
                SelectionFilter f = new SelectionFilter(typedValues);
                PromptSelectionOptions op = new PromptSelectionOptions();
                op.MessageForAdding = "Select block references";
                PromptSelectionResult result = editor.GetSelection(op, f);

                // Returning here still runs the finally block, which disposes the uncommitted
                // transaction.
                if (result.Status != PromptStatus.OK) return;

                SaveFileDialog saveFileDlg = new SaveFileDialog();
                saveFileDlg.Filter = "Bitmap (*.bmp)|*.bmp";
                saveFileDlg.DefaultExt = "bmp";
                saveFileDlg.Title = "Save Block Image";
                saveFileDlg.RestoreDirectory = true;
                saveFileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                SelectionSet selection = result.Value;
                ObjectId[] ids = selection.GetObjectIds();
                foreach (var id in ids)
                {
                    BlockReference? blockReference = transaction.GetObject(id, OpenMode.ForRead) as BlockReference;
                    BlockTableRecord? blockTableRecord = transaction.GetObject(blockReference.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord;
                    // The suggested name joins the block name and the handle text; for example,
                    // block 'Door' with handle 2A gives 'Door_2A.bmp'.
                    saveFileDlg.FileName = blockTableRecord.Name + "_" + blockTableRecord.Id.Handle.ToString() + ".bmp";
                    // Cancelling any save dialog stops the whole command, skipping the remaining
                    // blocks and the commit.
                    if (saveFileDlg.ShowDialog() != DialogResult.OK) return;
                    
                    // Renders a 100 by 100 image of the block definition with a white color
                    // argument and receives a native bitmap handle. The handle is then wrapped as
                    // a managed Bitmap and saved at the chosen path.
                    nint hBitmap = Utils.GetBlockImage(blockTableRecord.Id, 100, 100, Teigha.Colors.Color.FromColor(System.Drawing.Color.White));
                    System.Drawing.Bitmap bitmap = Image.FromHbitmap(hBitmap);
                    bitmap.Save(saveFileDlg.FileName);

                    blockTableRecord.Dispose();
                }

                transaction.Commit();
            }
            catch (System.Exception e)
            {
                editor.WriteMessage("Exception: " + e.Message);
            }
            finally 
            {
                transaction.Dispose();
            }
        }

		[CommandMethod("ExComInterface")]
		public static void ExComInterface()
		{
            try 
			{
                // Late binding through dynamic resolves ActiveDocument.Utility.Prompt at run time,
                // so a failure there surfaces as an exception shown in the alert.
                dynamic acadApplication = Application.AcadApplication;
                acadApplication.ActiveDocument.Utility.Prompt("\nThis message is printed from .NET command via COM interface\n");
            }
            catch (System.Exception ex)
            {
                Application.ShowAlertDialog(ex.Message);
            }
        }

		[LispFunction("ExModelUcsToDcs")]
		public static object ExModelUcsToDcs(ResultBuffer objLispArguments)
		{
			object result = null;

			// A call with no arguments, or whose first argument is not a 3D point, returns null;
			// any arguments after the first are ignored.
			if (null == objLispArguments)
				return result;

			TypedValue[] parameters = objLispArguments.AsArray();
			if ((0 < parameters.Length) && ((int)LispDataType._3dPoint == parameters[0].TypeCode))
			{
				Point3d pointModelUcs = (Point3d)parameters[0].Value;
				Point3d pointModelDcs = Utils.UcsToDisplay(pointModelUcs, false);
				return pointModelDcs;
			}

			return result;
		}

    }
}
