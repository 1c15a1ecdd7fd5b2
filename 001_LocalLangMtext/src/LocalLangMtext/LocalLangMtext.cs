/*
 * Commands that place and edit MText in a local-language font saved in the current user's
 * registry, and that number map markers in sequence. Every text gets the inline MText font code
 * "\f<font>;" in front of it. The LOCALTEXT aliases take text from LocalLangTextEditor, create it
 * at the origin and drag it into place. The edit aliases strip the prefix, reopen the dialog
 * pre-filled, and write the result back. MapNumberSeries places consecutive numbered MText tagged
 * with "SurveyNo" XData, continuing after the highest number GetLastSryNo finds. MapNumberCount
 * writes the number of tagged markers into one MText tagged "SurveyNoCnt", creating it on the
 * first run and updating it afterwards.
 */
using System;
using System.Linq;
using System.Windows.Input;
using IntelliCAD.ApplicationServices;
using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using Application = IntelliCAD.ApplicationServices.Core.Application;


namespace LocalLangMtext
{
    public static class LocalLangMtext
    {
        /// <summary>
        /// These three command names and their underscore forms all run this method.
        /// </summary>
        [CommandMethod("DOTNET_EXAMPLES", "_LOCALTEXT", "LOCALTEXT", CommandFlags.Modal)]
        [CommandMethod("DOTNET_EXAMPLES", "_MTEXTLOCAL", "MTEXTLOCAL", CommandFlags.Modal)]
        [CommandMethod("DOTNET_EXAMPLES", "_MTL", "MTL", CommandFlags.Modal)]
        public static void mmtxt()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            LocalLangTextEditor txtstr = new LocalLangTextEditor();
            // ShowDialog returns a nullable bool; anything but true (Cancel or closing the window)
            // leaves the drawing untouched.
            if (txtstr.ShowDialog() != true) return;
            // Start a transaction
            try
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // Open the Block table for read
                    BlockTable acBlkTbl;
                    acBlkTbl = tr.GetObject(db.BlockTableId,
                                                    OpenMode.ForRead) as BlockTable;

                    // Open the Block table record Model space for write
                    BlockTableRecord acBlkTblRec;
                    acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                               OpenMode.ForWrite) as BlockTableRecord;
                    LayerTable pLayer = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);

                    // Create a new MText entity
                    MText mtxt = new MText();
                    mtxt.SetDatabaseDefaults(db);
                    mtxt.LayerId = db.Clayer;

                    // Set the text string for the entity
                    mtxt.Contents = "\\f" + txtstr.LocalLangFont + ";" + txtstr.Txt;
                    mtxt.TextHeight = txtstr.TxtHt;
                    // Placed at the origin so the drag can treat every cursor position as a
                    // displacement from the origin.
                    mtxt.Location = new Point3d(0, 0, 0);

                    // Add the new MText to the block table record
                    acBlkTblRec.AppendEntity(mtxt);
                    tr.AddNewlyCreatedDBObject(mtxt, true);

                    Point3d mtLoc = Point3d.Origin;

                    // SelectLast returns the most recently added entity, which is the MText just
                    // appended, and Drag needs it as a selection set.
                    PromptSelectionResult r = ed.SelectLast();
                    if (r.Status == PromptStatus.OK)
                    {
                        var res = ed.Drag(r.Value,
                              "\nSelect text location: ",
                              (Point3d pt, ref Matrix3d mat) =>
                              {
                                  // mtLoc stays at the origin, so each matrix is the full offset
                                  // from the origin to the cursor. NoChange is returned only while
                                  // the cursor sits exactly on the origin.
                                  if (mtLoc == pt)
                                      return SamplerStatus.NoChange;

                                  // For example, a cursor at (10,5,0) gives a displacement of
                                  // (10,5,0), which shows the text with its insertion point under
                                  // the cursor.
                                  mat = Matrix3d.Displacement(mtLoc.GetVectorTo(pt));
                                  return SamplerStatus.OK;
                              }
                              );

                        if (res.Status == PromptStatus.OK)
                        {
                            // Move the text to the picked location.
                            Matrix3d mt = Matrix3d.Displacement(mtLoc.GetVectorTo(res.Value));
                            // The picked point is applied once to the stored entity, the same way
                            // the preview was drawn.
                            mtxt.TransformBy(mt);
                        }

                        // Commit is reached only when SelectLast succeeded; a cancelled drag still
                        // commits the text at the origin.
                        pLayer.Dispose();
                        mtxt.Dispose();
                        acBlkTblRec.Dispose();
                        acBlkTbl.Dispose();
                        tr.Commit();
                    }

                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Edit command: the three names and their underscore forms share this method.
        /// </summary>
        [CommandMethod("DOTNET_EXAMPLES", "_LOCALTEXTEDIT", "LOCALTEXTEDIT", CommandFlags.Modal)]
        [CommandMethod("DOTNET_EXAMPLES", "_MTEXTLOCALEDIT", "MTEXTLOCALEDIT", CommandFlags.Modal)]
        [CommandMethod("DOTNET_EXAMPLES", "_MTLED", "MTLED", CommandFlags.Modal)]
        public static void editmmtxt()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            // Built before any prompt, so its constructor has already captured the current input
            // language and filled the font and language lists.
            LocalLangTextEditor txtstr = new LocalLangTextEditor();   // Local Language Editor

            // Get Local Language from Registry
            Microsoft.Win32.RegistryKey rk, rksub;
            string ll, llf;
            ll = llf = "";
            string LL;
            try
            {
                rk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Default);
                rksub = rk.OpenSubKey("SOFTWARE\\ActCAD\\LocalLanguage\\", true);
                // A missing key or value, or no installed input language with the saved name,
                // throws, and the command ends without a message.
                ll = rksub.GetValue("LocalLanguage").ToString();
                llf = rksub.GetValue("LocalLanguageFont").ToString();
                var ll1 = from l in InputLanguageManager.Current.AvailableInputLanguages.OfType<System.Globalization.CultureInfo>()
                          where l.Name.Equals(rksub.GetValue("LocalLanguage").ToString())
                          select l.EnglishName;
                // LL only labels the prompt, for example "Hindi (India)-" followed by the saved
                // font name.
                LL = ll1.ElementAt(0) + "-" + rksub.GetValue("LocalLanguageFont").ToString();
            }
            catch (System.Exception)
            {
                return;
            }

            // Select single mtext entity:
            PromptEntityOptions txtEnt = new PromptEntityOptions("\nSelect (" + LL + ") MText: ");
            // The reject message is set before AddAllowedClass, which the API requires; passing
            // false to AddAllowedClass also accepts classes derived from MText.
            txtEnt.SetRejectMessage("Only an MText Entity !");
            txtEnt.AddAllowedClass(typeof(MText), false);
            PromptEntityResult mtTxt = ed.GetEntity(txtEnt);
            if (mtTxt.Status != PromptStatus.OK)
            {
                // A cancelled pick restores the keyboard, because the dialog will not run to do
                // it.
                InputLanguageManager.Current.CurrentInputLanguage = txtstr.original;
                return;
            }

            // Select an Mtext, otherwise trap error, revert language, and exit
            ObjectId objId = mtTxt.ObjectId;
            try
            {
                // Start a transaction
                Transaction acTrans = db.TransactionManager.StartTransaction();
                using (acTrans)
                {
                    // Open the Block table for read
                    BlockTable acBlkTbl;
                    acBlkTbl = acTrans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                    // Open the Block table record Model space for write
                    BlockTableRecord acBlkTblRec;
                    acBlkTblRec = (BlockTableRecord)acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

                    LayerTable acLyrTbl;
                    acLyrTbl = acTrans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;

                    // Change Selected Entity
                    MText acEnt;
                    // Opened for write so the contents and height can be replaced after the dialog
                    // closes.
                    acEnt = acTrans.GetObject(objId, OpenMode.ForWrite) as MText;

                    string msg;
                    msg = acEnt.Contents;
                    // Removes only the prefix that matches the currently saved font, so "\fF;abc"
                    // with saved font F shows "abc"; other formatting codes stay in the edited
                    // text.
                    msg = msg.Replace("\\f" + rksub.GetValue("LocalLanguageFont").ToString() + ";", "");
                    txtstr.TB_editor.Text = msg;
                    // The height is written with the current culture and read back by
                    // double.TryParse under the same culture.
                    txtstr.TB_TxtHt.Text = acEnt.TextHeight.ToString();
                    // Returning here leaves the using block without a commit, so the entity keeps
                    // its old contents.
                    if (!(bool)txtstr.ShowDialog()) return;
                    // The registry font is used again instead of the dialog's LocalLangFont, so a
                    // font chosen in the dialog is not applied by this command.
                    acEnt.Contents = "\\f" + rksub.GetValue("LocalLanguageFont").ToString() + ";" + txtstr.Txt;
                    acEnt.TextHeight = txtstr.TxtHt;
                    acTrans.Commit();
                    acEnt.Dispose();
                    ed.SelectPrevious();
                    acTrans.Commit();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds a RegAppTable record for the name when it is missing, because XData can be stored
        /// only under a registered application name. It uses its own transaction and commits
        /// whether or not it added anything.
        /// </summary>
        static void AddRegAppTableRecord(string regAppName)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            Transaction tr = doc.TransactionManager.StartTransaction();
            using (tr)
            {
                RegAppTable rat = (RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForRead, false);
                if (!rat.Has(regAppName))
                {
                    // The table is upgraded to write only when a record must be added, so an
                    // existing name leaves it read-only.
                    rat.UpgradeOpen();
                    RegAppTableRecord ratr = new RegAppTableRecord();
                    ratr.Name = regAppName;
                    rat.Add(ratr);
                    tr.AddNewlyCreatedDBObject(ratr, true);
                }
                tr.Commit();
            }
        }
        /// <summary>
        /// Attaches XData made of an application name (group 1001) and one ASCII string (group
        /// 1000) to the object. It runs inside its own transaction on the document's manager while
        /// the caller's transaction is still open.
        /// </summary>
        public static void SetXData(ObjectId ObjId, string AppName, string AppStringValue)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;

            using (Transaction tr = doc.TransactionManager.StartTransaction())
            {
                DBObject obj = tr.GetObject(ObjId, OpenMode.ForWrite);
                // Registers the name before the XData that refers to it is assigned.
                AddRegAppTableRecord(AppName);

                ResultBuffer rb = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, AppName),
                                new TypedValue((int)DxfCode.ExtendedDataAsciiString, AppStringValue));
                obj.XData = rb;
                rb.Dispose();

                obj.DowngradeOpen();
                tr.Commit();
                obj.Dispose();
            }
        }

        [CommandMethod("DOTNET_EXAMPLES", "_MapNumberSeries", "MapNumberSeries", CommandFlags.Modal)]
        public static void MTLSeries()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            ObjectId objId = ObjectId.Null;
            // Start a transaction
            try
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // Open the Block table for read
                    BlockTable acBlkTbl;
                    acBlkTbl = tr.GetObject(db.BlockTableId,
                                                    OpenMode.ForRead) as BlockTable;

                    // Open the Block table record Model space for write
                    BlockTableRecord acBlkTblRec;
                    acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                               OpenMode.ForWrite) as BlockTableRecord;
                    LayerTable pLayer = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);

                    // Initialize
                    int lastSeqNo = 0;
                    int i = 1;
                    double txtheight;

                    ObjectId LastObjId = ObjectId.Null;
                    ObjectId CntObjId = ObjectId.Null;
                    // Finds the marker with the highest number, if there is one, through its own
                    // transaction.
                    GetLastSryNo(out lastSeqNo, out LastObjId, out CntObjId);
                    if (!LastObjId.IsNull)
                    {
                        objId = LastObjId;
                        // Open the last Created Entity
                        MText acEnt = tr.GetObject(LastObjId, OpenMode.ForWrite) as MText;
                        // Text gives the contents without the inline font code, so "\fF;7" reads
                        // as 7 and the series continues at 8. Text that is not an integer throws,
                        // and the outer catch ends the command.
                        i = int.Parse(acEnt.Text) + 1;
                        // New markers copy the height of the last marker; only the first marker in
                        // a drawing asks for a height.
                        txtheight = acEnt.TextHeight;
                    }
                    else
                        txtheight = ed.GetDouble("\nEnter Text Height for Marker:").Value;

                    string ll, llf;
                    ll = llf = "";
                    try
                    {
                        Microsoft.Win32.RegistryKey rk, rksub;
                        rk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Default);
                        rksub = rk.OpenSubKey("SOFTWARE\\ActCAD\\LocalLanguage\\", true);
                        ll = rksub.GetValue("LocalLanguage").ToString();
                        llf = rksub.GetValue("LocalLanguageFont").ToString();
                    }
                    catch (System.Exception)
                    {
                        // If the registry read fails, llf stays empty and markers are written with
                        // a bare "\f;" prefix.
                        System.Windows.MessageBox.Show("unable to Select Local Language");
                    }

                    Boolean Flag = true;
                    // One marker is placed on each pass until a drag is cancelled.
                    while (Flag == true)
                    {
                        // Create a new MText entity
                        MText mtxt = new MText();
                        mtxt.SetDatabaseDefaults(db);
                        mtxt.LayerId = db.Clayer;

                        // Set the text string for the entity
                        mtxt.Contents = "\\f" + llf + ";" + i.ToString();
                        mtxt.TextHeight = txtheight;
                        mtxt.Location = Point3d.Origin;

                        // Add the new MText to the block table record
                        objId = acBlkTblRec.AppendEntity(mtxt);
                        tr.AddNewlyCreatedDBObject(mtxt, true);

                        // Start the Loction Dragging Mode
                        Point3d mtLoc = Point3d.Origin;
                        // SelectLast again returns the marker just appended, for the drag.
                        PromptSelectionResult r = ed.SelectLast();
                        if (r.Status == PromptStatus.OK)
                        {
                            var res = ed.Drag(r.Value,
                                  "\nSelect text location: ",
                                  (Point3d pt, ref Matrix3d mat) =>
                                  {
                                      if (mtLoc == pt)
                                          return SamplerStatus.NoChange;

                                      mat = Matrix3d.Displacement(mtLoc.GetVectorTo(pt));
                                      return SamplerStatus.OK;
                                  });

                            if (res.Status == PromptStatus.OK)   // if location is chosen
                            {
                                // Move the text to the picked location.
                                Matrix3d mt = Matrix3d.Displacement(mtLoc.GetVectorTo(res.Value));
                                mtxt.TransformBy(mt);
                                Flag = true;
                                // The XData is written only after a location is picked, and its
                                // value is the marker number, so GetLastSryNo counts only placed
                                // markers.
                                SetXData(objId, "SurveyNo", i.ToString());      // write Survey Number as Xdata
                            }
                            else         // if Esc is pressed
                            {
                                Flag = false;
                                // On Esc the unplaced marker is erased. The decrement cancels the
                                // increment below, so i is unchanged and the loop ends.
                                mtxt.Erase();
                                acBlkTblRec.Dispose();
                                acBlkTbl.Dispose();
                                i = i - 1;
                            }
                            mtxt.Dispose();
                            i = i + 1;   // Increment survey Nos
                        }
                        
                    }

                    // The transaction is committed once, after the loop ends; an exception before
                    // this point ends the command and nothing is committed.
                    tr.Commit();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Counts the entities carrying "SurveyNo" XData (filter code 1001 matches the XData
        /// application name) and returns that count in Cnt. LastObj receives the one whose integer
        /// text is highest, or Null when there is none, and CntObj receives the first entity tagged
        /// "SurveyNoCnt", or Null. For markers 3, 9 and 5, Cnt is 3 and LastObj is the marker
        /// showing 9.
        /// </summary>
        public static void GetLastSryNo(out int Cnt, out ObjectId LastObj, out ObjectId CntObj)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            int LastLocVal = 0;
            ObjectId LastLoc = ObjectId.Null;
            CntObj = ObjectId.Null;

            using (Transaction tr = doc.TransactionManager.StartTransaction())
            {
                SelectionFilter filt = new SelectionFilter(
                new TypedValue[] {
                 new TypedValue(1001, "SurveyNo")});

                // When nothing matches, Value is null and no marker is counted, so the caller
                // starts at 1.
                ObjectId[] ss = ed.SelectAll(filt).Value?.GetObjectIds() ?? new ObjectId[0];

                try
                {
                    filt = new SelectionFilter(
                    new TypedValue[] {
                     new TypedValue(1001, "SurveyNoCnt")});

                    // When nothing is tagged "SurveyNoCnt", Value is null and the exception is
                    // caught, leaving CntObj Null; with several matches only the first is used.
                    ObjectId[] ssCnt = ed.SelectAll(filt).Value.GetObjectIds();
                    ObjectId CntObj2 = ssCnt[0];
                    if (!CntObj2.IsNull)
                        CntObj = CntObj2;
                }
                catch { }

                Cnt = ss.Length;

                foreach (ObjectId item in ss)
                {
                    MText mtxt = tr.GetObject(item, OpenMode.ForRead) as MText;
                    // Because the comparison is strict, the first marker found keeps the spot when
                    // two markers share the highest number. A marker whose text is not an integer
                    // makes int.Parse throw to the caller.
                    if (int.Parse(mtxt.Text) > LastLocVal)
                    {
                        LastLocVal = int.Parse(mtxt.Text);
                        LastLoc = item;
                    }
                }
                LastObj = LastLoc;
            }
        }

        [CommandMethod("DOTNET_EXAMPLES", "_MapNumberCount", "MapNumberCount", CommandFlags.Modal)]
        public static void GetSryNoCount()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            ObjectId objId = ObjectId.Null;

            using (Transaction tr = doc.TransactionManager.StartTransaction())
            {
                string ll, llf;
                ll = llf = "";
                try
                {
                    int Cnt;
                    ObjectId LastObj;
                    ObjectId CntObj;
                    // Runs first, so the count and the template marker come from the drawing as it
                    // is before this command changes it.
                    GetLastSryNo(out Cnt, out LastObj, out CntObj);

                    // Open the Block table for read
                    BlockTable acBlkTbl;
                    acBlkTbl = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                    // Open the Block table record Model space for write
                    BlockTableRecord acBlkTblRec;
                    acBlkTblRec = (BlockTableRecord)tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

                    Microsoft.Win32.RegistryKey rk, rksub;
                    rk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Default);
                    rksub = rk.OpenSubKey("SOFTWARE\\ActCAD\\LocalLanguage\\", true);
                    ll = rksub.GetValue("LocalLanguage").ToString();
                    llf = rksub.GetValue("LocalLanguageFont").ToString();
                    // Empty saved values stop the command with a message; missing values throw
                    // instead and reach the catch below.
                    if (ll.Equals("") || llf.Equals(""))
                    {
                        System.Windows.MessageBox.Show("Local Language Not Set");
                        return;
                    }
                    MText mtCnt;
                    // The highest marker is the template for the count text; with no markers
                    // LastObj is Null, GetObject throws, and the catch shows its message.
                    MText mtxt1 = (MText)tr.GetObject(LastObj, OpenMode.ForRead);

                    // if Entity not created, create new one
                    if (CntObj.IsNull)
                    {
                        mtCnt = new MText();
                        mtCnt.SetPropertiesFrom(mtxt1);
                        mtCnt.LayerId = db.Clayer;
                        mtCnt.Location = ed.GetPoint("\nSelect Point to Place Count").Value;
                        mtCnt.TextHeight = mtxt1.TextHeight; 
                    }
                    else
                    {
                        // Open the last Created Entity
                        mtCnt = tr.GetObject(CntObj, OpenMode.ForWrite) as MText;
                    }

                    // For example, five markers and font F give "\fF;5"; an existing count text is
                    // overwritten on every run.
                    mtCnt.Contents = "\\f" + llf + ";" + Cnt.ToString();
                    if (CntObj.IsNull)
                    {
                        objId = acBlkTblRec.AppendEntity(mtCnt);
                        tr.AddNewlyCreatedDBObject(mtCnt, true);

                    }
                    else
                        objId = CntObj;

                    // The tag lets later runs find this entity as CntObj and update it rather than
                    // create a second count text.
                    SetXData(objId, "SurveyNoCnt", "True");
                    
                    mtCnt.Dispose();
                    acBlkTblRec.Dispose();
                    acBlkTbl.Dispose();

                    tr.Commit();
                }
                catch (System.Exception)
                {
                    System.Windows.MessageBox.Show("No Entities Found/Unknown Error!");
                }
            }
        }
    }
}
