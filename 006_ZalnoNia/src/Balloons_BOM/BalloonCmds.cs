/*
 * Provides the Balloon, AddTable, ModBalloon and ResetBalloons commands. Together they place
 * numbered MLeader balloons and build five-column parts tables from them. After its dialog is
 * accepted, a balloon stores its part data as BalloonApp XData in six entries: app name, item
 * number, quantity, description, material and its own handle. Its item number also sits in the
 * TAGNUMBER attribute of the _TagCircle content block. A table's XData lists balloon handles in
 * row order, so entry i is the balloon in row i. BalloonDic, kept in the named objects dictionary,
 * maps each balloon handle to the tables that list it, which ModBalloon follows after an edit.
 */
using System;
using Teigha.Runtime;
using IntelliCAD.EditorInput;
using IntelliCAD.ApplicationServices;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalnoNia;
using App = IntelliCAD.ApplicationServices.Core.Application;
using AcApp = IntelliCAD.ApplicationServices.Application;

using System.Linq;


namespace Balloons_BOM
{
    /// <summary>
    /// The commands share the static fields below across runs; start is the only per-instance
    /// state.
    /// </summary>
    public class BalloonCmds
    {
        /// <summary>
        /// Registered application name under which balloon and table XData is written and read;
        /// GetXdata, ModBalloon and the ResetBalloons selection filters all match on it.
        /// </summary>
        static string BalloonAppName = "BalloonApp";
        /// <summary>
        /// Item numbers accepted by the Balloon dialog, each added only once, and passed to
        /// PartInfoDlg by both Balloon and ModBalloon.
        /// </summary>
        static List<string> itemNumberLst = new List<string>();
        /// <summary>
        /// Handles of balloons created by Balloon, each added only once.
        /// </summary>
        static List<Handle> handleLst = new List<Handle>();
        /// <summary>
        /// Quantity, description and material defaults for the next balloon; each accepted Balloon
        /// dialog overwrites them, so the last entered values prefill the next one.
        /// </summary>
        static double qty = 1;
        static string des = "Input the description";
        static string mat = "Input material";

        /// <summary>
        /// Name of the sub-dictionary in the named objects dictionary that maps balloon handle
        /// strings to Xrecords of table handle strings.
        /// </summary>
        static string BalloonDicName = "BalloonDic";
        /// <summary>
        /// Standard XData group codes: 1001 application name, 1000 string, 1071 32-bit integer,
        /// 1040 real. A balloon buffer uses them in the order 1001, 1000, 1040, 1000, 1000, 1071,
        /// which gives the six entries the readers check for.
        /// </summary>
        static short CODE_APPNAME = 1001;
        static short CODE_STRING = 1000;
        static short CODE_LONG = 1071;
        static short CODE_REAL = 1040;

        public BalloonCmds()
        {
          
        }

        /// <summary>
        /// Returns whether the current MLeaderStyle is annotative, together with its scale.
        /// </summary>
        /// <param name="db">Database holding the current CMLEADERSTYLE</param>
        /// <returns></returns>
        public KeyValuePair<bool, double> MLeaderStyleInfo(Teigha.DatabaseServices.Database db)
        {
            // The (false, -1) default is replaced by the style's values before return; AddBalloon
            // treats a scale of zero or below as leaving the MLeader's own scale alone.
            KeyValuePair<bool, double> val = new KeyValuePair<bool, double>(false, -1);
            using (Teigha.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
            {
                // CMLEADERSTYLE holds the name of the current multileader style, used as the key
                // into the database's MLeaderStyle dictionary.
                string ivarMLEADERSTYLE = App.GetSystemVariable("CMLEADERSTYLE").ToString();
                DBDictionary mLeaderDic = (DBDictionary)tr.GetObject(db.MLeaderStyleDictionaryId, OpenMode.ForRead);
                MLeaderStyle mls = (MLeaderStyle)tr.GetObject(mLeaderDic.GetAt(ivarMLEADERSTYLE), OpenMode.ForRead);
              
                var state = mls.Annotative; 

                // Only AnnotativeStates.True counts as annotative; False and NotApplicable both
                // give false.
                var st = (state == AnnotativeStates.True) ? true : false;
              
                double size = mls.Scale;
                val = new KeyValuePair<bool, double>(st, size);
                tr.Commit();
            }
            return val;
        }

        /// <summary>
        /// Allows the user to select a start point for balloon
        /// </summary>
        /// 
        [CommandMethod("Balloon")]
        public void AddBalloon()
        { 
            if (!FunctionLibrary.IsValidVersion("14"))
                return;

            Document doc = App.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Teigha.DatabaseServices.Database db = doc.Database;      

            // The picked point becomes the leader start point handed to DirectionalLeaderJig
            // below.
            PromptPointResult pPtRes = ed.GetPoint("\nStart point of leader");
            if (pPtRes.Status != PromptStatus.OK) return;

            using (Teigha.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead, false);
                // The current space, model or layout, is opened for write because the new MLeader
                // is appended to it.
                BlockTableRecord currSpace = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite, false);

                // The proposed item number comes from the instance field start, which begins at 1
                // and moves on after each accepted balloon whose number parses as an integer.
                string itemNumber = start.ToString();

                // Create new block table record and name it "_TagCircle"
               

                string blockName = "_TagCircle";

                ObjectId btrId = ObjectId.Null;


              

                // The _TagCircle block is built only on first use in a drawing: a circle of radius
                // 0.125 at the origin with a TAGNUMBER attribute of height 0.1 centred on it.
                // Later balloons reuse the existing definition by name.
                if (!bt.Has(blockName))
                {
                    BlockTableRecord btr = new BlockTableRecord();
                    btr.Name = blockName;

                    // The block table was opened for read, so it must be upgraded to write before
                    // a record can be added.
                    bt.UpgradeOpen();
                    btrId = bt.Add(btr);
                    tr.AddNewlyCreatedDBObject(btr, true);

                    // Add a circle to the block table record 
                    Circle circle = new Circle(Point3d.Origin, Vector3d.ZAxis, 0.125);
                    // Color index 0 is ByBlock, so the circle and the tag text take the color of
                    // the block content that holds them.
                    circle.ColorIndex = 0;
                    btr.AppendEntity(circle);
                    tr.AddNewlyCreatedDBObject(circle, true);


                    AttributeDefinition acAttDef = new AttributeDefinition(Point3d.Origin,
                                                             "TAGNUMBER",
                                                             "TAGNUMBER",
                                                             "Enter the tag number.",
                                                             db.Textstyle);
                    acAttDef.Height = 0.1;
                    // With MiddleCenter justification the AlignmentPoint, not Position, places the
                    // text, so the tag is centred on the circle's centre at the origin.
                    acAttDef.Justify = AttachmentPoint.MiddleCenter;
                    acAttDef.AlignmentPoint = Point3d.Origin;
                    acAttDef.ColorIndex = 0;

                    // Add the attribute definition to the block
                    ObjectId idAtt = btr.AppendEntity(acAttDef);

                    tr.AddNewlyCreatedDBObject(acAttDef, true);

                }
                else
                    btrId = bt[blockName];



                // MLeaderStyleInfo runs its own transaction nested in this one and only reads the
                // current style.
                KeyValuePair<bool, double> mlStyle = MLeaderStyleInfo(db);
                ObjectContextManager ocm = db.ObjectContextManager;
                // The annotation scale collection supplies the current scale that becomes the
                // balloon's context when the style is annotative.
                ObjectContextCollection occ = ocm.GetContextCollection("ACDB_ANNOTATIONSCALES");

                // Create new multileader to draw it
                MLeader ml = new MLeader();

                currSpace.AppendEntity(ml);
                tr.AddNewlyCreatedDBObject(ml, true);

                ml.SetDatabaseDefaults();
                ml.Visible = false;

                ml.ContentType = ContentType.BlockContent;
                ml.BlockContentId = btrId;

                // For an annotative style the balloon becomes annotative with the current
                // annotation scale as its context. Otherwise a positive style scale is copied, so
                // a style scale of 2 scales the 0.125 circle to radius 0.25. The -1 default or a
                // zero scale leaves the MLeader's scale unchanged.
                if (mlStyle.Key)
                {
                    ml.Annotative = AnnotativeStates.True;
                    ml.AddContext(occ.CurrentContext);
                }
                else
                {
                    if (mlStyle.Value > 0)
                       ml.Scale = mlStyle.Value;
                }

                BlockTableRecord btr_itemTag = tr.GetObject(ml.BlockContentId, OpenMode.ForRead) as BlockTableRecord;

                // The displacement to the block position places the attribute reference where the
                // attribute definition sits inside the content block.
                Matrix3d blockXform = Matrix3d.Displacement(ml.BlockPosition.GetAsVector());

                // Only the TAGNUMBER attribute is set, and the loop stops at the first match; the
                // circle gives null from the as-cast and is passed over. This first pass gives the
                // balloon the provisional number before the drag.
                foreach (ObjectId id in btr_itemTag)
                {

                    AttributeDefinition att = tr.GetObject(id, OpenMode.ForRead) as AttributeDefinition;
                    if (att != null && att.Tag == "TAGNUMBER")
                    {

                        AttributeReference attRef = new AttributeReference();
                         attRef.SetAttributeFromBlock(att, blockXform);

                        attRef.Position = att.Position.TransformBy(blockXform);
                        attRef.TextString = itemNumber;
                        ml.SetBlockAttribute(id, attRef);
                        break;
                    }
                }



                // The jig receives the picked start point and the MLeader; ed.Drag returns OK only
                // when the user completes the drag.
                DirectionalLeaderJig jig = new DirectionalLeaderJig(pPtRes.Value, ml);
           
                PromptResult res = ed.Drag(jig);


                // Ensure that drag operation is not cancelled
                if (res.Status == PromptStatus.OK)
                {

                    // The handle identifies this balloon in its own XData, in handleLst, in the
                    // table XData and in BalloonDic.
                    Handle h = ml.Handle;
                    PartInfo  partInfo = new PartInfo(itemNumber,h);

                    partInfo.Quantity =  Convert.ToDouble(qty);
                    partInfo.Description = des;
                    partInfo.Material = mat;

                    // A cancelled dialog returns before Commit, so the transaction is disposed
                    // uncommitted and the new MLeader, plus any _TagCircle block built in this
                    // run, is rolled back.
                    using (PartInfoDlg dlg = new PartInfoDlg(partInfo, itemNumberLst))
                    {
                        if (AcApp.ShowModalDialog(dlg) != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }

                        // The dialog's values replace the static defaults, so they are offered
                        // again for the next balloon.
                        itemNumber = dlg.ItemNumber;
                        qty = dlg.Quantity;
                        des = dlg.Description;
                        mat = dlg.Material;

                        // dlg.Info supplies the PartInfo written to XData, while itemNumber, read
                        // from the dialog separately, goes into the attribute and the number list.
                        partInfo = dlg.Info;

                        if (!handleLst.Contains(h)) handleLst.Add(h);
                        
                        if(!itemNumberLst.Contains(itemNumber)) itemNumberLst.Add(itemNumber);

                        // The attribute is rewritten with the number the user confirmed, replacing
                        // the provisional one set before the drag.
                        foreach (ObjectId id in btr_itemTag)
                        {
                            AttributeDefinition att = tr.GetObject(id, OpenMode.ForRead) as AttributeDefinition;
                            if (att != null && att.Tag == "TAGNUMBER")
                            {
                                
                                AttributeReference attRef = new AttributeReference();
                                attRef.TextString = itemNumber;
                                ml.SetBlockAttribute(id, attRef);
                                break;
                            }
                        }

                        // Entering 7 sets start to 8, so the next balloon proposes 8; a number
                        // such as 7A does not parse and start keeps its value.
                        int value = 0;
                        if (int.TryParse(itemNumber, out value))
                        {
                            start = value + 1;
                        }

                        // Writes the six-entry XData through a transaction nested in this one,
                        // which still needs the outer Commit below to persist.
                        AddBalloonData(ml, partInfo);


                    }
                
                    System.Windows.Forms.Application.DoEvents();

                    // Commit is reached only after both an OK drag and an OK dialog; a cancelled
                    // drag also leaves the transaction uncommitted and the balloon discarded.
                    tr.Commit(); }
               
            }
        }

        /// <summary>
        /// Adds Special data to the balloon entity in form of Xdata
        /// </summary>
        /// <param name="ent">ent Parameter is the balloon entity</param>
        public static void AddBalloonData(Entity ent, PartInfo partInfo)
        {
      
            // The entity must already be database-resident, because its Database is used to open
            // the RegAppTable.
            Teigha.DatabaseServices.Database db = ent.Database;
            using (Teigha.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
            {
                RegAppTable regApps = (RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForRead);

                // XData may only name a registered application, so BalloonApp is added to the
                // RegAppTable the first time any balloon is written.
                if (regApps.Has(BalloonAppName) == false)
                {
                    regApps.UpgradeOpen();
                    RegAppTableRecord regAppRec = new RegAppTableRecord();
                    regAppRec.Name = BalloonAppName;
                    regApps.Add(regAppRec);
                    tr.AddNewlyCreatedDBObject(regAppRec, true);
                }

                // This order defines the layout that every reader indexes by position: [1] item
                // number, [2] quantity, [3] description, [4] material, [5] the balloon handle as a
                // 1071 value.
                ResultBuffer rb = new ResultBuffer();

                rb.Add(new TypedValue(CODE_APPNAME, BalloonAppName));
                rb.Add(new TypedValue(CODE_STRING, partInfo.ItemNumber));
                rb.Add(new TypedValue(CODE_REAL, partInfo.Quantity));
                rb.Add(new TypedValue(CODE_STRING, partInfo.Description));
                rb.Add(new TypedValue(CODE_STRING, partInfo.Material));
                rb.Add(new TypedValue(CODE_LONG, partInfo.Handle.Value));


                // Assigning XData replaces the BalloonApp data on the entity rather than appending
                // a second set.
                ent.UpgradeOpen();
                ent.XData = rb;
                
               
                tr.Commit();
            }
        }


        /// <summary>
        /// Collects a PartInfo for each selected MLeader whose BalloonApp XData has the six-entry
        /// balloon layout. Objects that are not MLeaders, have no BalloonApp data or have another
        /// buffer length add nothing to the list.
        /// </summary>
        public static List<PartInfo> GetXdata(ObjectId[] ids)
        {
            Document doc = App.DocumentManager.MdiActiveDocument;
            Teigha.DatabaseServices.Database db = doc.Database;

            List<PartInfo> dataLst = new List<PartInfo>();
            using (Teigha.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
            {
                foreach (ObjectId ObjId in ids)
                {
                    MLeader ml = tr.GetObject(ObjId, OpenMode.ForRead) as MLeader;
                    if (ml == null) {
                        continue; }

                    else
                    {
                        // GetXDataForApplication returns null when the entity carries no
                        // BalloonApp data.
                        ResultBuffer rb = ml.GetXDataForApplication(BalloonAppName);
                        if (rb != null && rb.AsArray() is TypedValue[] rbarray)
                        {


                           // The item number is taken from the TAGNUMBER text on the balloon
                           // rather than from the XData, so a number edited in the attribute is
                           // what reaches the table.
                           if(rbarray.Length == 6)//old version
                            {
                                string itemNumber = "";
                                //find item number
                                BlockTableRecord btr = tr.GetObject(ml.BlockContentId, OpenMode.ForRead) as BlockTableRecord;
                                if (btr.Name != "_TagCircle") { break; }
                                foreach (ObjectId id in btr)
                                {
                                    // The first attribute definition in the content block is used;
                                    // in _TagCircle that is TAGNUMBER, its only attribute.
                                    if (id.ObjectClass.DxfName == "ATTDEF")
                                    {
                                        AttributeReference attRef = ml.GetBlockAttribute(id);
                                        itemNumber = attRef.TextString;
                                        break;
                                    }
                                }

                                string oldItemNumber = rbarray[1].Value.ToString();
                                // Entry [2] was written with group code 1040, so it unboxes as
                                // double.
                                double qty = (double)rbarray[2].Value;
                                string description = rbarray[3].Value.ToString();
                                string material = rbarray[4].Value.ToString();
                                Handle handle = ml.Handle;



                                PartInfo partInfo = new PartInfo(itemNumber, qty, description, material, handle);
                                dataLst.Add(partInfo);




                                // When the attribute and XData disagree, the XData is rewritten
                                // with the attribute's number. For example, if the XData says 3
                                // and the attribute reads 5, the table gets 5 and the XData
                                // becomes 5.
                                if (itemNumber != oldItemNumber)    //item number in xdata differs from block reference
                                {

                                    // Registration is checked again because this rewrite sets
                                    // XData independently of AddBalloonData.
                                    RegAppTable regApps = (RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForRead);
                                    if (regApps.Has(BalloonAppName) == false)
                                    {
                                        regApps.UpgradeOpen();
                                        RegAppTableRecord regAppRec = new RegAppTableRecord();
                                        regAppRec.Name = BalloonAppName;
                                        regApps.Add(regAppRec);
                                        tr.AddNewlyCreatedDBObject(regAppRec, true);
                                    }

                                    ResultBuffer rb2 = new ResultBuffer();


                                    rb2.Add(new TypedValue(CODE_APPNAME, BalloonAppName));
                                    rb2.Add(new TypedValue(CODE_STRING, itemNumber));
                                    rb2.Add(new TypedValue(CODE_REAL, qty));
                                    rb2.Add(new TypedValue(CODE_STRING, description));
                                    rb2.Add(new TypedValue(CODE_STRING, material));
                                    rb2.Add(new TypedValue(CODE_LONG, handle.Value));

                                    ml.UpgradeOpen();
                                    ml.XData = rb2;     //update xdata
                                    ml.DowngradeOpen();     // restore entity to downgrade open

                                }
                            }

                            


                          
                        }


                    }
                }

                // Commit keeps any XData rewrites made above; with none, it just ends the read.
                tr.Commit();
            }
           
            return dataLst;

         
        }


        /// <summary>
        /// Create table containing information collected from balloons and prompt the user for location of table
        /// </summary>
        [CommandMethod("AddTable", CommandFlags.UsePickSet)]
        public static void AddTable()
        {
            if (!FunctionLibrary.IsValidVersion("14"))
                return;

            Document doc = App.DocumentManager.MdiActiveDocument;
            Teigha.DatabaseServices.Database db = doc.Database;
            Editor ed = doc.Editor;
       


            // The filter admits only multileaders, and CommandFlags.UsePickSet lets objects
            // selected before the command be used.
            TypedValue[] filterList = new TypedValue[1] { new TypedValue((int)DxfCode.Start, "MULTILEADER") };

            PromptSelectionResult pSelRes = ed.GetSelection(new SelectionFilter(filterList));

            if (pSelRes.Status != PromptStatus.OK)
                return;

            // GetXdata narrows the selection to balloons, so a selection of plain multileaders
            // gives an empty list and no insertion point is requested.
            List<PartInfo> dataLst = GetXdata(pSelRes.Value.GetObjectIds());
           

         

            if(dataLst.Count > 0)
            {
                PromptPointResult pPtRes = ed.GetPoint("\nSpecify insertion point:");
                if (pPtRes.Status == PromptStatus.OK)
                {
                    AddTable(dataLst, pPtRes.Value);

                   
                }
            }
           

            
           

            
        }


        /// <summary>
        /// Builds the parts table at insPt from dataLst, links each listed balloon to it in
        /// BalloonDic and stores the balloon handles on the table in row order. It returns false
        /// for an empty list without touching the drawing, and true after commit. The list is
        /// sorted in place, so the caller sees it reordered.
        /// </summary>
        public static bool AddTable(List<PartInfo> dataLst, Point3d insPt)
        {
            Document doc = App.DocumentManager.MdiActiveDocument;
            Teigha.DatabaseServices.Database db = doc.Database;
            Editor ed = doc.Editor;
            bool ret;

            if (dataLst.Count == 0) ret = false;
            else
            {

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {

                    // Item numbers compare as text, so items 2, 10 and 1 sort to 1, 10, 2.
                    // ModBalloon uses the same sort, and the XData written below follows this
                    // order.
                    dataLst.Sort((a, b) => a.ItemNumber.CompareTo(b.ItemNumber));

                    // All sizes derive from textSize: each of the five columns is 15 × 0.1 = 1.5
                    // wide and each row is 1.5 × 0.1 = 0.15 high.
                    double textSize = 0.1;

                    Table table = new Table();

                    table.Position = Point3d.Origin;
                    // One header row plus one row per part, so three parts give a 4 by 5 table;
                    // row i from 1 up holds dataLst[i - 1].
                    table.SetSize(dataLst.Count + 1, 5);
                    table.Columns[0].Width = (textSize * 15);
                    table.Columns[1].Width = (textSize * 15);
                    table.Columns[2].Width = (textSize * 15);
                    table.Columns[3].Width = (textSize * 15);
                    table.Columns[4].Width = (textSize * 15);



                    for (int i = 0; i < dataLst.Count + 1; i++)
                    {
                        table.Rows[i].Height = (textSize * 1.50);

                        for (int j = 0; j < 5; j++)
                        {
                            table.Cells[i, j].TextHeight = textSize;
                            table.Cells[i, j].Alignment = CellAlignment.MiddleCenter;
                        }
                    }

                    table.Cells[0, 0].TextString = "ITEM NUMBER";
                    table.Cells[0, 1].TextString = "QUANTITY";
                    table.Cells[0, 2].TextString = "DESCRIPTION";
                    table.Cells[0, 3].TextString = "MATERIAL";
                    // The fifth column gets only its header here; ModBalloon requires at least
                    // five columns before editing a table.
                    table.Cells[0, 4].TextString = "Notes";


                    int i2 = 1;
                    foreach (PartInfo i in dataLst)
                    {
                        table.Cells[i2, 0].TextString = i.ItemNumber;
                        table.Cells[i2, 1].TextString = i.Quantity.ToString();
                        table.Cells[i2, 2].TextString = i.Description;
                        table.Cells[i2, 3].TextString = i.Material;

                        i2++;

                    }
                 

                    // The table is filled in memory first and appended to the current space only
                    // afterwards.
                    BlockTableRecord currSpace = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);

                    currSpace.AppendEntity(table);
                    tr.AddNewlyCreatedDBObject(table, true);

                    table.SetDatabaseDefaults();

                    // The table was placed at the origin, so displacing it by the insertion
                    // point's vector puts it exactly at insPt.
                    table.TransformBy(Matrix3d.Displacement(insPt.GetAsVector()));



                    //Create XData for the table


                    Handle tableItemHandle = table.Handle;

                    // Each listed balloon gets this table's handle added to its BalloonDic entry,
                    // which is how ModBalloon finds the table from the balloon.
                    List<Handle> tmp = new List<Handle>();
                    foreach (PartInfo i in dataLst)
                        tmp.Add(i.Handle);

                    // UpdateDic needs the table's handle, which exists only once the table has
                    // been added to the database; it runs its own nested transaction.
                    UpdateDic(db, tableItemHandle, tmp);

                    // The table's XData is the app name followed by one 1071 balloon handle per
                    // row in the sorted order. With rows 1, 10, 2, entries 1, 2 and 3 hold the
                    // handles of those balloons.
                    ResultBuffer rb = new ResultBuffer();


                    rb.Add(new TypedValue(CODE_APPNAME, BalloonAppName));
                    foreach (PartInfo item in dataLst)
                    {
                        rb.Add(new TypedValue(CODE_LONG, item.Handle.Value));
                    }

                    table.XData = rb;


                    tr.Commit();

             

                }
                ret = true;
            }

            return ret;
        }


        /// <summary>
        /// Edit single balloon and its applicable table
        /// </summary>
        /// 

        [CommandMethod("ModBalloon")]
        public void ModBalloon()
        {
            if (!FunctionLibrary.IsValidVersion("14"))
                return;

            Document doc = App.DocumentManager.MdiActiveDocument;
            Teigha.DatabaseServices.Database db = doc.Database;
            Editor ed = doc.Editor;
           
           
            PromptEntityOptions peo = new PromptEntityOptions("\nSelect a Balloon<Mleader>: ");
            peo.SetRejectMessage("Invalid selection, requires a Mleader,");
            // Passing false also admits classes derived from MLeader.
            peo.AddAllowedClass(typeof(MLeader), false);
            PromptEntityResult per = ed.GetEntity(peo);

            if (per.Status != PromptStatus.OK) return;

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                MLeader ml = tr.GetObject(per.ObjectId, OpenMode.ForRead) as MLeader;
                if (ml == null) return;

                ResultBuffer rb = ml.GetXDataForApplication(BalloonAppName);
                // An MLeader without BalloonApp data is not treated as a balloon, and the command
                // ends with nothing changed.
                if (rb == null) return;
                TypedValue[] rbarray = rb.AsArray();

                // Only the six-entry layout is edited; any other length falls through to the
                // commit with nothing changed.
                if(rbarray.Length == 6)//old version
                {
                    string itemNumber = rbarray[1].Value.ToString();
                    double qty = (double)rbarray[2].Value;
                    string description = rbarray[3].Value.ToString();
                    string material = rbarray[4].Value.ToString();
                    Handle handle = ml.Handle;

                    PartInfo partInfo = new PartInfo(itemNumber, qty, description, material, handle);

                    // A cancelled dialog leaves the command before any change, and the transaction
                    // is disposed uncommitted.
                    using (PartInfoDlg dlg = new PartInfoDlg(partInfo, itemNumberLst))
                    {
                        if (AcApp.ShowModalDialog(dlg) != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }

                        itemNumber = dlg.ItemNumber;
                        qty = dlg.Quantity;
                        description = dlg.Description;
                        material = dlg.Material;

                        partInfo = dlg.Info;
                    }
                    System.Windows.Forms.Application.DoEvents();

                    // The XData is rebuilt in the AddBalloonData layout with the edited values,
                    // keeping this balloon's own handle in entry [5].
                    ResultBuffer rb2 = new ResultBuffer();


                    rb2.Add(new TypedValue(CODE_APPNAME, BalloonAppName));

                    rb2.Add(new TypedValue(CODE_STRING, itemNumber));
                    rb2.Add(new TypedValue(CODE_REAL, qty));
                    rb2.Add(new TypedValue(CODE_STRING, description));
                    rb2.Add(new TypedValue(CODE_STRING, material));
                    rb2.Add(new TypedValue(CODE_LONG, handle.Value));

                    ml.UpgradeOpen();
                    ml.XData = rb2;     //update xdata



                    // Update tag number value for block
                    BlockTableRecord btr = tr.GetObject(ml.BlockContentId, OpenMode.ForRead) as BlockTableRecord;
                    // Only attribute definitions are opened; the circle is skipped by its DXF
                    // class name before GetObject is called.
                    foreach (ObjectId id in btr)
                    {
                        if (id.ObjectClass.DxfName != "ATTDEF") continue;

                        AttributeDefinition att = (AttributeDefinition)tr.GetObject(id, OpenMode.ForRead);
                        if (att != null && att.Tag == "TAGNUMBER")
                        {
                            AttributeReference attRef = new AttributeReference();
                            attRef.TextString = itemNumber;
                            ml.SetBlockAttribute(id, attRef);
                            break;
                        }
                    }


                    Dictionary<Handle, List<Handle>> dic = new Dictionary<Handle, List<Handle>>();

                    // ReadBalloonDic runs its own transaction and returns every balloon's table
                    // list; only the entry keyed by this balloon is used below.
                    dic = ReadBalloonDic(db);

                    foreach (KeyValuePair<Handle, List<Handle>> kvp in dic)
                    {

                        if (kvp.Key == ml.Handle)
                        {
                            List<Handle> values = kvp.Value;

                            foreach (Handle handleVal in values)
                            {

                                ObjectId id = ObjectId.Null;
                                // Table handles that no longer resolve, or that resolve to erased
                                // objects, are skipped.
                                if (!db.TryGetObjectId(handleVal, out id) || id.IsErased) { continue; }

                                Table tbl = tr.GetObject(id, OpenMode.ForRead) as Table;
                                if (tbl == null) { continue; }

                                // Tables built by AddTable have five columns; anything narrower is
                                // left alone.
                                if (tbl.Columns.Count < 5) { continue; }



                                ResultBuffer rb3 = tbl.GetXDataForApplication(BalloonAppName);
                                if (rb3 == null) { continue; }




                                TypedValue[] tvArr = rb3.AsArray();

                                bool f = false;



                                // Entry 0 is the app name, so the search starts at 1, and entry i
                                // is the balloon in row i. If this balloon's handle is entry 3,
                                // row 3 receives the new values.
                                for (int i = 1; i < tvArr.Length; i++)
                                {

                                    // The entries were written as 1071 integers; reading each
                                    // through ToString and long.Parse rebuilds the Handle for
                                    // comparison.
                                    handle = new Handle(long.Parse(tvArr[i].Value.ToString()));

                                    int tblRow = i;

                                    if (handle == ml.Handle)
                                    {
                                        tbl.UpgradeOpen();


                                        tbl.Cells[tblRow, 0].TextString = itemNumber;
                                        tbl.Cells[tblRow, 1].TextString = qty.ToString();
                                        tbl.Cells[tblRow, 2].TextString = description;
                                        tbl.Cells[tblRow, 3].TextString = material;
                                        f = true;
                                        break;
                                    }
                                }
                                
                                // After an edit, the rows are re-sorted so the table stays ordered
                                // by item number. For example, rows 1, 2, 3 with row 2 renumbered
                                // to 5 become 1, 3, 5, and the balloon handles move with their
                                // rows.
                                if(f == true)
                                {
                                    List<PartInfo> table_dataLst = new List<PartInfo>();

                                    for (int i = 1; i < tbl.Rows.Count; i++)
                                    {

                                        string itemNum = tbl.Cells[i, 0].TextString;
                                        string qte = tbl.Cells[i, 1].TextString;
                                        string desc = tbl.Cells[i, 2].TextString;
                                        string ma = tbl.Cells[i, 3].TextString;

                                        // The handle for row i comes from XData entry i, which
                                        // depends on row order and XData order matching.
                                        handle = new Handle(long.Parse(tvArr[i].Value.ToString()));


                                        PartInfo tmp = new PartInfo(itemNum, Convert.ToDouble(qte), desc, ma, handle);
                                        table_dataLst.Add(tmp);
                                    }
                                    table_dataLst.Sort((a, b) => a.ItemNumber.CompareTo(b.ItemNumber));


                                    int row2 = 1;

                                    foreach(PartInfo item in table_dataLst)
                                    {
                                        tbl.Cells[row2, 0].TextString = item.ItemNumber;
                                        tbl.Cells[row2, 1].TextString = item.Quantity.ToString();
                                        tbl.Cells[row2, 2].TextString = item.Description;
                                        tbl.Cells[row2, 3].TextString = item.Material;


                                        row2++;
                                    }

                                    // The XData is rewritten in the new row order, so entry i
                                    // still names the balloon in row i for the next edit.
                                    ResultBuffer rb2Tbl = new ResultBuffer();
                                    rb2Tbl.Add(new TypedValue(CODE_APPNAME, BalloonAppName));
                                    foreach (PartInfo item in table_dataLst)
                                    {
                                        rb2Tbl.Add(new TypedValue(CODE_LONG, item.Handle.Value));
                                    }

                                    tbl.XData = rb2Tbl;

                                  



                                }
                                
                            }
                        }
                    }
                }

                tr.Commit();

            }

            
        }



        [CommandMethod("ResetBalloons")]
        public void ResetBalloons()
        {
            if (!FunctionLibrary.IsValidVersion("14"))
                return;

            Document doc = App.DocumentManager.MdiActiveDocument;
            Teigha.DatabaseServices.Database db = doc.Database;
            Editor ed = doc.Editor;

            // The filter selects only multileaders that carry BalloonApp XData.
            TypedValue[] filterlist = new TypedValue[2] { new TypedValue((int)DxfCode.Start, "MULTILEADER"), new TypedValue((int)DxfCode.ExtendedDataRegAppName, BalloonAppName) };
            PromptSelectionResult psr = ed.GetSelection(new SelectionFilter(filterlist));
            if (psr.Status != PromptStatus.OK)
                return;

            
          
            
            List<PartInfo> dataLst = new List<PartInfo>();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {

                //read MLeader XDATA for tagNumber, qty, and description
                string itemNumber;
                double qty;
                string description;
                string material;
                Handle handle;

                Dictionary<int, MLeader> dic = new Dictionary<int, MLeader>();
                int i = 1;

                List<Handle> handleLst = new List<Handle>();

                Dictionary<Handle, string> itemNumberDic = new Dictionary<Handle, string>();



                // Balloons are renumbered 1, 2, 3 and so on in the order the selection returns
                // them, whatever their old numbers. Quantity, description and material are kept.
                foreach (ObjectId ObjId in psr.Value.GetObjectIds())
                {
                    MLeader ml = tr.GetObject(ObjId, OpenMode.ForRead) as MLeader;
                    if (ml == null) {
                        continue; }

                    ResultBuffer rb = ml.GetXDataForApplication(BalloonAppName);
                    TypedValue[] rbarray = rb.AsArray();

                    // Only six-entry buffers are renumbered, and only those advance the counter i.
                    if (rbarray.Length == 6)//old version
                    {
                        itemNumber = rbarray[1].Value.ToString();
                        qty = (double)rbarray[2].Value;
                        description = rbarray[3].Value.ToString();
                        material = rbarray[4].Value.ToString();
                        handle = ml.Handle;



                        //assigns new itemNumber

                        PartInfo partInfo = new PartInfo(i.ToString(), qty, description, material, handle);
                        // The PartInfo carries the new number, so the table built below shows the
                        // renumbered items.
                        dataLst.Add(partInfo);

                        // The XData is rebuilt with the new number in entry [1], matching the
                        // TAGNUMBER text set next.
                        ResultBuffer rb2 = new ResultBuffer();


                        rb2.Add(new TypedValue(CODE_APPNAME, BalloonAppName));
                        rb2.Add(new TypedValue(CODE_STRING, i.ToString()));
                        rb2.Add(new TypedValue(CODE_REAL, qty));
                        rb2.Add(new TypedValue(CODE_STRING, description));
                        rb2.Add(new TypedValue(CODE_STRING, material));
                        rb2.Add(new TypedValue(CODE_LONG, handle.Value));

                        ml.UpgradeOpen();       //upgrade open to add Xdata
                        ml.XData = rb2;     //update xdata



                        // Update tag number value for block
                        BlockTableRecord btr = tr.GetObject(ml.BlockContentId, OpenMode.ForRead) as BlockTableRecord;
                        foreach (ObjectId id in btr)
                        {

                            AttributeDefinition att = tr.GetObject(id, OpenMode.ForRead) as AttributeDefinition;
                            if (att != null && att.Tag == "TAGNUMBER")
                            {
                                AttributeReference attRef = new AttributeReference();
                                attRef.TextString = i.ToString();
                                ml.SetBlockAttribute(id, attRef);
                                break;
                            }
                        }

                        handleLst.Add(ml.Handle);
                        itemNumberDic.Add(handle, itemNumber);
                        i++;
                    }



                   
                   
                }


                // If no balloon was renumbered, no table is built and no further prompts appear.
                if(dataLst.Count > 0)
                {
                    PromptPointResult pPtRes = ed.GetPoint("\nSpecify insertion point for new table");
                    if (pPtRes.Status == PromptStatus.OK)
                    {
                        // Ask the user whether to erase the previous tables
                        PromptResult promptRes = ed.GetKeywords("\nErase previous table", new string[] { "Yes", "No" });

                        // Only the Yes keyword erases; No or a cancelled prompt keeps the old
                        // tables, and a new table is still added.
                        if (promptRes.Status == PromptStatus.OK && promptRes.StringResult == "Yes")
                        {

                            // SelectAll with this filter finds every table in the drawing that
                            // carries BalloonApp XData, not only tables built from the selected
                            // balloons.
                            TypedValue[] tvArr = new TypedValue[2] 
                            { 
                                new TypedValue((int)DxfCode.Start, "ACAD_TABLE"), 
                                new TypedValue((int)DxfCode.ExtendedDataRegAppName, BalloonAppName) 
                            };
                           

                            psr = ed.SelectAll(new SelectionFilter(tvArr));
                            if(psr.Status == PromptStatus.OK)
                            {
                                foreach (ObjectId tblId in psr.Value.GetObjectIds())
                                {

                                    Table tbl = tr.GetObject(tblId, OpenMode.ForWrite) as Table;
                                    tbl.Erase();
                                }
                            }
                            
                        }

                        // AddTable runs nested in this transaction and records the new table's
                        // links in BalloonDic; the outer Commit persists the renumbering, the
                        // erasures and the new table together.
                        AddTable(dataLst, pPtRes.Value);

                    }

                }


                tr.Commit();

            }
        }

       


  
        /// <summary>
        /// The next proposed item number for Balloon starts at 1; unlike the static defaults, it
        /// belongs to the instance.
        /// </summary>
        private int start = 1;



        /// <summary>
        /// Reads the dictionary of Xrecords linking balloon handles to balloon table handles
        /// </summary>
        /// <param name="db">The Database for the table</param>
        /// <returns></returns>
        /// 
        public static Dictionary<Handle, List<Handle>> ReadBalloonDic(Teigha.DatabaseServices.Database db)
        {
            // An absent BalloonDic yields an empty dictionary.
            Dictionary<Handle, List<Handle>> ret = new Dictionary<Handle, List<Handle>>();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                DBDictionary NOD = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);
                if (NOD.Contains(BalloonDicName))
                {
                    //Opens Balloon Dic and reads all the XRecords in that dic into the Dictionary Object

                    //open Balloon Dic
                    ObjectId projId = ObjectId.Null;
                    projId = NOD.GetAt(BalloonDicName);
                    if (projId != ObjectId.Null)
                    {
                        DBDictionary projDic = (DBDictionary)tr.GetObject(projId, OpenMode.ForRead);
                        //Loop through all the Xrecords in that dic
                        foreach (DBDictionaryEntry entry in projDic)
                        {
                            // Entries that are not Xrecords, or that hold no data, are skipped.
                            Xrecord xRec = tr.GetObject(entry.Value, OpenMode.ForRead) as Xrecord;
                            if (xRec == null) { continue; }


                            ResultBuffer rb = xRec.Data;
                            if (rb == null) { continue; }

                            List<Handle> lst1 = new List<Handle>();
                            string key = entry.Key;

                            // Keys are balloon handles in the string form UpdateDic writes with
                            // Handle.ToString, parsed back by FunctionLibrary.StringToHandle.
                            Handle key_h = FunctionLibrary.StringToHandle(key);

                            ObjectId id = ObjectId.Null;
                            // A balloon that no longer resolves or is erased is left out of the
                            // result, while its Xrecord stays in the drawing.
                            if (db.TryGetObjectId(key_h, out id) == false || id.IsErased)
                            {
                                continue;
                            }

                            ResultBufferEnumerator rb_enum = rb.GetEnumerator();
                            while (rb_enum.MoveNext())
                            {
                                TypedValue tv = rb_enum.Current;
                                // Only group code 1000 strings are read, matching the CODE_STRING
                                // entries UpdateDic writes; each one is a table handle.
                                if (tv.TypeCode == 1000)
                                {
                                    string val1 = tv.Value.ToString();
                                    Handle h_val = FunctionLibrary.StringToHandle(val1);

                                    lst1.Add(h_val);
                                }
                            }

                            ret.Add(key_h, lst1);
                        }
                    }
                }
             
                tr.Commit();
            }
            return ret;
        }

        /// <summary>
        /// Records that table keyHandle lists every balloon in tmpLst: each balloon's Xrecord in
        /// BalloonDic gains keyHandle as a 1000 string, and BalloonDic and the Xrecords are created
        /// as needed. An empty list returns before any transaction starts.
        /// </summary>
        public static void UpdateDic(Teigha.DatabaseServices.Database db, Handle keyHandle, List<Handle> tmpLst)
        {
            if ((tmpLst.Count <= 0)) return;


            Document doc = App.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                Dictionary<Handle, List<Handle>> dic = ReadBalloonDic(db);

                foreach(Handle h in tmpLst)
                {
                    if(dic.ContainsKey(h))
                    {
                        List<Handle> dicLst = dic[h];
                        if (!dicLst.Contains(keyHandle)) dicLst.Add(keyHandle);
                        dic[h] = dicLst;
                    }
                    else dic.Add(h, new List<Handle>() { keyHandle });

                }



               




                // The named objects dictionary is opened for write because BalloonDic may have to
                // be added to it.
                DBDictionary NOD = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForWrite);
                if (NOD == null) return;

                DBDictionary BalloonDic;
                if (NOD.Contains(BalloonDicName))
                {
                    BalloonDic = (DBDictionary)tr.GetObject(NOD.GetAt(BalloonDicName), OpenMode.ForWrite);
                }
                else
                {
                    BalloonDic = new DBDictionary();
                    NOD.SetAt(BalloonDicName, BalloonDic);
                    tr.AddNewlyCreatedDBObject(BalloonDic, true);
                }

                Dictionary<string, TypedValueList> d = new Dictionary<string, TypedValueList>();

                foreach(Handle h in tmpLst)
                {
                    // Keys use the same Handle.ToString form that ReadBalloonDic parses back.
                    if (BalloonDic.Contains(h.ToString()))
                    {
                        //Finds Existing record stored under same key
                        Xrecord existing_xRec = (Xrecord)tr.GetObject((ObjectId)BalloonDic.GetAt(h.ToString()), OpenMode.ForWrite);
                        //Reads the pervious populated result buffer and grabs its existing handles
                        ResultBuffer existing_rb = existing_xRec.Data;
                        //Appends the new Xdata pointer
                        existing_rb.Add(new TypedValue(CODE_STRING, keyHandle.ToString()));
                        // Appended buffers for balloons that already have a record are gathered by
                        // key in d and handed to NOD_Helper.AddXrecordsToNamedDictionary.
                        d.Add(h.ToString(), (TypedValueList)existing_rb);

                    }

                    else
                    {
                        //Creates new  Result buffer and adds data pointer
                        ResultBuffer rb = new ResultBuffer();
                        // A balloon without a record gets a new Xrecord holding only this table
                        // handle. For example, balloon A first linked to table T becomes key A
                        // holding one string, T.
                        rb.Add(new TypedValue(CODE_STRING, keyHandle.ToString()));
                        //Create a  new xrecord holding result buffer
                        Xrecord xRec = new Xrecord();
                        xRec.Data = rb;
                        BalloonDic.SetAt(h.ToString(), xRec);
                        tr.AddNewlyCreatedDBObject(xRec, true);

                    }
                }

               

                

                NOD_Helper.AddXrecordsToNamedDictionary(db, BalloonDicName, d);

                // Commit persists the new Xrecords and BalloonDic; when called from AddTable, it
                // commits into the caller's outer transaction.
                tr.Commit();
               

            }


        }




    }
}
