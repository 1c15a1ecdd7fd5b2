/*
 * Registers commands that work on open documents: listing them, storing and reading per-document
 * user data, locking, opening a file, changing the active window's title, location and size,
 * subscribing to xref subcommand events, saving through the database or through the document, and
 * sending commands through the COM document. The commands start from MdiActiveDocument, and the
 * xref handlers also write to the active document's editor and ignore the sender. ExDocSave hands
 * off to ExDocSaveAs when the document name and the database file name differ, and both SaveAs
 * commands use the same dialog filter and extension-to-SaveType mapping.
 */
using System;
using IntelliCAD.ApplicationServices;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using IntelliCAD.EditorInput;
using IntelliCAD.Windows;
using System.IO;
using Teigha.Geometry;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using IntelliCAD.Interop;
using Application = IntelliCAD.ApplicationServices.Application;


namespace Example_Net_API
{
    /// <summary>
    /// The Windows-only platform mark covers the Windows Forms save dialog and the System.Windows
    /// Point and Size types used below.
    /// </summary>
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public static class ExDocument
    {
        ////////////////////////////////////////////////////////////////
        // ExLoopDoc
        [CommandMethod("DOTNET_EXAMPLES", "_ExLoopDoc", "ExLoopDoc", CommandFlags.Modal)]
        public static void ExLoopDoc()
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            ed.WriteMessage("\nFollowing Documents are open:");
            // Walks every open document; the active one is written with a leading asterisk.
            foreach (Document doc in Application.DocumentManager)
            {
                if (doc.IsActive)
                    ed.WriteMessage("\n  *{0}:", doc.Name);
                else
                    ed.WriteMessage("\n  {0}:", doc.Name);
            }
        }
        ////////////////////////////////////////////////////////////////
        // ExDocTest
        [CommandMethod("DOTNET_EXAMPLES", "_ExDocTest", "ExDocTest", CommandFlags.Modal)]
        public static void ExDocTest()
        {
            Database db = HostApplicationServices.WorkingDatabase;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            ed.WriteMessage("\nFollowing Documents are open:");
            string strKey; string strKeyData;
            // nTestVar only moves from 0 to 1, so the first document in iteration order uses key
            // ITC-DATA0 and every later one uses ITC-DATA1; the active document's key therefore
            // depends on its position in the collection.
            int nTestVar = 0;
            foreach (Document doc in Application.DocumentManager)
            {
                Database dbTarget = doc.Database;
                bool bNearEqual = db == dbTarget;
                if (nTestVar == 0)
                {
                    strKey = "ITC-DATA0";
                    strKeyData = "Test Data by ITC0";
                    nTestVar++;
                }
                else
                {
                    strKey = "ITC-DATA1";
                    strKeyData = "Test Data by ITC1";
                }

                if (doc.IsActive)
                    ed.WriteMessage("\n  *{0}:", doc.Name);
                else
                    ed.WriteMessage("\n  {0}:", doc.Name);

                // User data is handled only for the active document: the key is added if absent,
                // printed, read back through MdiActiveDocument, and then all entries are cleared.
                if (doc.IsActive)
                {
                    // Checking Contains first keeps the same key from being added twice.
                    if (!doc.UserData.Contains(strKey))
                    {
                        doc.UserData.Add(strKey, strKeyData);
                    }

                    if (doc.UserData.Contains(strKey))
                    {
                        ed.WriteMessage("\n");
                        ed.WriteMessage(((string)doc.UserData[strKey]));
                    }

                    Document docc = Application.DocumentManager.MdiActiveDocument;
                    bool bEqual = doc == docc;
                    if (docc.IsActive)
                    {
                        ed.WriteMessage("\nFollowing Document is currently Active:");     
                        ed.WriteMessage("\n  {0}:", docc.Name);  
                        // The data counts as present only when the table holds exactly one entry,
                        // which is the case when it started empty and received just this key; any
                        // other stored entry sends control to the else branch.
                        bool bIsDataPresent = (docc.UserData.Count == 1);
                        string strData = ((string)docc.UserData[strKey]);
            
                        if (bIsDataPresent)
                        {
                            ed.WriteMessage("\nFrom MdiActiveDocument:\n");
                            ed.WriteMessage(((string)docc.UserData[strKey]));
                        }
                        else
                        {
                            ed.WriteMessage("\nMdiActiveDocument returned different \"Document\" for,\n");
                            ed.WriteMessage("\n  {0}:", docc.Name);  
                        }
                    }

                    // Clear empties the whole user data table, not just the test key, so each run
                    // starts from an empty table and any other stored entries are gone.
                    doc.UserData.Clear();
                }
            }
        }
        ////////////////////////////////////////////////////////////////
        // ExCrashTest
        [CommandMethod("DOTNET_EXAMPLES", "_ExCrashTest", "ExCrashTest", CommandFlags.Modal)]
        public static void ExCrashTest()
        {
            // The lock is released right away by Dispose, with no work done while it is held.
            DocumentLock docLock = Application.DocumentManager.MdiActiveDocument.LockDocument();
            docLock.Dispose();
        }
        ////////////////////////////////////////////////////////////////
        // ExOpenTest
        [CommandMethod("DOTNET_EXAMPLES", "_ExOpenTest", "ExOpenTest", CommandFlags.Modal)]
        public static void ExOpenTest()
        {
            // A fixed absolute path; the file is opened only when it exists, otherwise the editor
            // reports that it is missing.
            string name = "F:\\OsnapHell.dwg";
            DocumentCollection docMgr = Application.DocumentManager;
            if (System.IO.File.Exists(name))
            {
                docMgr.Open(name, false);
            }
            else
            {
                docMgr.MdiActiveDocument.Editor.WriteMessage("File " + name + " does not exist.");
            }
        }
        ////////////////////////////////////////////////////////////////
        // ExDocWindowTitle
        [CommandMethod("ExDocWindowTitle")]
        public static void ExDocWindowTitle()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Window win = doc.Window;
            Editor ed = doc.Editor;
            // The current title is shown in angle brackets as a hint; the title is changed only
            // when GetString returns OK, so cancelling leaves it as it was.
            string text = win.Text;
            string prompt = string.Format("Enter new title for window <{0}>", text);
            PromptResult promptResult = ed.GetString(prompt);
            if (promptResult.Status == PromptStatus.OK)
            {
                    string title = promptResult.StringResult;
                    win.Text = title;
            }
        }
        ////////////////////////////////////////////////////////////////
        // ExDocWindowLocation
        [CommandMethod("ExDocWindowLocation")]
        public static void ExDocWindowLocation()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Window win = doc.Window;
            Editor ed = doc.Editor;
            // Location is read and written in device-independent units through
            // System.Windows.Point.
            System.Windows.Point point = win.DeviceIndependentLocation;
            string prompt = string.Format("Enter new location for window <X={0}  Y={1}>\n", point.X, point.Y);
            ed.WriteMessage(prompt);
            PromptDoubleResult promptResultX = ed.GetDouble("X");
            // Y is asked for only after a valid X, and the window moves only when both prompts
            // return OK; cancelling either one leaves the location as it was.
            if (promptResultX.Status == PromptStatus.OK)
            {
                double x = promptResultX.Value;
                PromptDoubleResult promptResultY = ed.GetDouble("Y");
                if (promptResultY.Status == PromptStatus.OK)
                {
                    double y = promptResultY.Value;
                    win.DeviceIndependentLocation = new System.Windows.Point(x, y);
                }
            }
        }
        ////////////////////////////////////////////////////////////////
        // ExDocWindowSize
        [CommandMethod("ExDocWindowSize")]
        public static void ExDocWindowSize()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Window win = doc.Window;
            Editor ed = doc.Editor;
            System.Windows.Size size = win.DeviceIndependentSize;
            string prompt = string.Format("Enter new size for window <W={0}  H={1}>\n", size.Width, size.Height);
            ed.WriteMessage(prompt);
            // Same pattern as the location command: W and then H, and the new size is applied only
            // when both values are entered.
            PromptDoubleResult promptResultW = ed.GetDouble("W");
            if (promptResultW.Status == PromptStatus.OK)
            {
                double w = promptResultW.Value;
                PromptDoubleResult promptResultH = ed.GetDouble("H");
                if (promptResultH.Status == PromptStatus.OK)
                {
                    double h = promptResultH.Value;
                    win.DeviceIndependentSize = new System.Windows.Size(w, h);
                }
            }
        }
        ////////////////////////////////////////////////////////////////
        // ExDocXrefEvents
        [CommandMethod("ExDocXrefEvents")]
        public static void ExDocXrefEvents()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            // Each call adds another set of handlers with +=, so running the command twice makes
            // every xref event print twice; no command in this class removes them.
            doc.XrefSubcommandAttachItem += new XrefSubcommandPathEventHandler(Doc_XrefSubcommandAttachItem);
            doc.XrefSubcommandBindItem += new XrefSubcommandBlockIdEventHandler(Doc_XrefSubcommandBindItem);
            doc.XrefSubcommandDetachItem += new XrefSubcommandBlockIdEventHandler(Doc_XrefSubcommandDetachItem);
            doc.XrefSubcommandOverlayItem += new XrefSubcommandPathEventHandler(Doc_XrefSubcommandOverlayItem);
            doc.XrefSubcommandPathItem += new XrefSubcommandBlockIdPathEventHandler(Doc_XrefSubcommandPathItem);
            doc.XrefSubcommandReloadItem += new XrefSubcommandBlockIdEventHandler(Doc_XrefSubcommandReloadItem);
            doc.XrefSubcommandUnloadItem += new XrefSubcommandBlockIdEventHandler(Doc_XrefSubcommandUnloadItem);
        }
        /// <summary>
        /// Maps each of the seven listed activities to its name for the log lines; any other value
        /// gives an empty label.
        /// </summary>
        private static string ActivityToString(IntelliCAD.ApplicationServices.XrefSubcommandActivity activity)
        {
            switch (activity)
            {
            case XrefSubcommandActivity.Start:
                return "Start";
            case XrefSubcommandActivity.StartItem:
                return "StartItem";
            case XrefSubcommandActivity.EndItem:
                return "EndItem";
            case XrefSubcommandActivity.End:
                return "End";
            case XrefSubcommandActivity.Aborted:
                return "Aborted";
            case XrefSubcommandActivity.StartXBindBlock:
                return "StartXBindBlock";
            case XrefSubcommandActivity.StartXBindSymbol:
                return "StartXBindSymbol";
            default:
                return "";
            }
        }
        /// <summary>
        /// Block-id handlers print the activity and the handle of the affected block, as in
        /// "XrefSubcommandUnloadItem: StartItem" followed by the handle.
        /// </summary>
        private static void Doc_XrefSubcommandUnloadItem(object sender, XrefSubcommandBlockIdEventArgs e)
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            ed.WriteMessage(string.Format("\nXrefSubcommandUnloadItem: {0} {1}\n", ActivityToString(e.Activity), e.BlockId.Handle.ToString()));
        }
        private static void Doc_XrefSubcommandReloadItem(object sender, XrefSubcommandBlockIdEventArgs e)
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            ed.WriteMessage(string.Format("\nXrefSubcommandReloadItem: {0} {1}\n", ActivityToString(e.Activity), e.BlockId.Handle.ToString()));
        }
        private static void Doc_XrefSubcommandPathItem(object sender, XrefSubcommandBlockIdPathEventArgs e)
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            ed.WriteMessage(string.Format("\nXrefSubcommandPathItem: {0} {1}\n", ActivityToString(e.Activity), e.BlockId.Handle.ToString()));
        }
        /// <summary>
        /// Overlay and attach events carry a path instead of a block id, so the path is printed.
        /// </summary>
        private static void Doc_XrefSubcommandOverlayItem(object sender, XrefSubcommandPathEventArgs e)
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            ed.WriteMessage(string.Format("\nXrefSubcommandOverlayItem: {0} {1}\n", ActivityToString(e.Activity), e.Path));
        }
        private static void Doc_XrefSubcommandDetachItem(object sender, XrefSubcommandBlockIdEventArgs e)
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            ed.WriteMessage(string.Format("\nXrefSubcommandDetachItem: {0} {1}\n", ActivityToString(e.Activity), e.BlockId.Handle.ToString()));
        }
        private static void Doc_XrefSubcommandBindItem(object sender, XrefSubcommandBlockIdEventArgs e)
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            ed.WriteMessage(string.Format("\nXrefSubcommandBindItem: {0} {1}\n", ActivityToString(e.Activity), e.BlockId.Handle.ToString()));
        }
        private static void Doc_XrefSubcommandAttachItem(object sender, IntelliCAD.ApplicationServices.XrefSubcommandPathEventArgs e)
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            ed.WriteMessage(string.Format("\nXrefSubcommandAttachItem: {0} {1}\n", ActivityToString(e.Activity), e.Path));
        }
        ////////////////////////////////////////////////////////////////
        // ExSaveDatabase
        // The SaveAs command
        [CommandMethod("ExSaveDatabase")]
        public static void ExSaveDatabase()
        {
            // The using block disposes the dialog whether or not a file is chosen.
            using (SaveFileDialog aDialog = new SaveFileDialog())
            {
                aDialog.Filter = "DWG files|*.dwg|DXF files|*.dxf|DXB files|*.dxb";
                aDialog.RestoreDirectory = true;
                if (aDialog.ShowDialog() == DialogResult.OK)
                {
                    // Path.GetExtension keeps the dot and the case and the match is exact, so
                    // "a.dxf" maps to DXF while "a.DXF" and "a.dwg" keep the default
                    // SaveType.Drawing.
                    string strExtName = Path.GetExtension(aDialog.FileName);
                    SaveType aType = SaveType.Drawing;
                    switch (strExtName)
                    {
                        case ".dxf": aType = SaveType.DXF; break;
                        case ".dxb": aType = SaveType.DXB; break;
                    }
                    Document doc = Application.DocumentManager.MdiActiveDocument;
                    Editor ed = doc.Editor;
                    try
                    {
                        // Saves the database to the chosen file in the current DWG version; an
                        // exception is caught and only its message is written, so the command ends
                        // without rethrowing.
                        doc.Database.SaveAs(aDialog.FileName, aType, DwgVersion.Current, true, 16);
                    }
                    catch (System.Exception ex)
                    {
                        ed.WriteMessage(ex.Message);
                    }
                }
            }
        }

        // The Save command
        [CommandMethod("ExSave")]
        public static void ExSave()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            try
            {
                // Saves the active database in place; failures are written as messages instead of
                // propagating.
                doc.Database.Save();
            }
            catch (System.Exception ex)
            {
                ed.WriteMessage(ex.Message);
            }
        }

        // Trying to SaveAs via Document object
        [CommandMethod("ExDocSaveAs")]
        public static void ExDocSaveAs()
        {
            using (SaveFileDialog aDialog = new SaveFileDialog())
            {
                aDialog.Filter = "DWG files|*.dwg|DXF files|*.dxf|DXB files|*.dxb";
                aDialog.RestoreDirectory = true;
                if (aDialog.ShowDialog() == DialogResult.OK)
                {
                    string strExtName = Path.GetExtension(aDialog.FileName);
                    SaveType aType = SaveType.Drawing;
                    switch (strExtName)
                    {
                        case ".dxf": aType = SaveType.DXF; break;
                        case ".dxb": aType = SaveType.DXB; break;
                    }
                    Document doc = Application.DocumentManager.MdiActiveDocument;
                    Editor ed = doc.Editor;
                    try
                    {
                        // Same file and type choice as ExSaveDatabase, but the save goes through
                        // the Document object and passes no final numeric argument.
                        doc.SaveAs(aDialog.FileName, aType, DwgVersion.Current, true);
                    }
                    catch (System.Exception ex)
                    {
                        ed.WriteMessage(ex.Message);
                    }
                }
            }
        }

        // Trying to Save via Document object
        [CommandMethod("ExDocSave")]
        public static void ExDocSave()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            // Only file names are compared, not full paths: when the document name matches the
            // database file name, the document is saved to that file; otherwise the user picks a
            // file through ExDocSaveAs.
            if (Path.GetFileName(doc.Name) == Path.GetFileName(doc.Database.Filename))
            {
                try
                {
                    doc.SaveAs(doc.Database.Filename);
                }
                catch (System.Exception ex)
                {
                    ed.WriteMessage(ex.Message);
                }
            }
            else{ExDocSaveAs();}
        }

        ////////////////////////////////////////////////////////////////
        // ExDocComInterface
        [CommandMethod("ExDocComInterface")]
        public static void ExDocComInterface()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            // dynamic defers member lookup to run time, so SendCommand is resolved on whatever COM
            // document object GetAcadDocument returns.
            dynamic acDoc = doc.GetAcadDocument();
            // The LISP expression draws a circle centred on the VIEWCTR system variable with the
            // VIEWSIZE value as radius; the next command zooms to the drawing extents.
            acDoc.SendCommand("(command \"_.circle\" (getvar \"viewctr\") (getvar \"viewsize\"))");
            acDoc.SendCommand("(command \"_.zoom\" \"e\")");
        }
    }// ExDocument
}// namespace Example_Net_API
