/*
 * Exercises the Teigha .NET database API through six independent test methods of the partial Test
 * class: block properties tables inside dynamic blocks, the open-mode rules of
 * Transaction.GetObject on a locked layer, table cell formatting, layer state export, and region
 * area properties. Each method either reads a sample drawing located through GetFileForRead or
 * builds a fresh Database, then works inside transactions and checks results with Assert. The
 * methods share no fields; they rely only on the base-class helpers and on TestAux settings such
 * as the output directory and the delete-after-save flag. Some methods write files:
 * blocks_test.dwg through SaveAs, and a .las export.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using Teigha.GraphicsInterface;
using TD_MgdTest;
using Teigha.Internal.DatabaseServices;

namespace TD_MgdTest
{
    internal partial class Test : TestCore
    {
        /// <summary>
        /// Reads a sample drawing, finds one dynamic block reference by handle, and edits the block
        /// properties table in its definition's evaluation graph: adding and removing rows,
        /// sorting, and rewriting a cell. The modified drawing is then saved, so the saved file
        /// contains the sort order and the new value 14.
        /// </summary>
        private void BlockPropertiesTable_Test()
        {
            ObjectId id = new ObjectId();
            string file = GetFileForRead("bpt1-atr.dwg", "*.dwg");

            using (Database db = CreateDatabase(false, true))
            {
                db.ReadDwgFile(file, System.IO.FileShare.Read, false, "");

                TransactionManager tm = db.TransactionManager;

                using (Transaction trans = tm.StartTransaction())
                {
                    // Model space is opened ForWrite here, but only the handle lookup below is
                    // used to reach the block reference.
                    using (Teigha.DatabaseServices.BlockTable blkTbl = tm.GetObject(db.BlockTableId, OpenMode.ForRead) as Teigha.DatabaseServices.BlockTable)
                    {
                        using (Teigha.DatabaseServices.BlockTableRecord blkTblRec = tm.GetObject(blkTbl[Teigha.DatabaseServices.BlockTableRecord.ModelSpace], OpenMode.ForWrite) as Teigha.DatabaseServices.BlockTableRecord)
                        {

                            // Handle 1270 is tied to bpt1-atr.dwg. If the object is missing, the
                            // else branch reports it instead of the test throwing later.
                            if (db.TryGetObjectId(new Handle(1270), out id))
                            {
                                using (BlockReference bRef = tm.GetObject(id, OpenMode.ForWrite) as BlockReference)
                                {
                                    if (!bRef.IsDynamicBlock)
                                    {
                                        WriteLine("Not dynamic block in reference");
                                        Test.Assert(false);
                                    }
                                    // DynamicBlockTableRecord leads to the dynamic definition,
                                    // which holds the parameters, rather than to an anonymous
                                    // block the reference may point at.
                                    BlockTableRecord blockDef = trans.GetObject(bRef.DynamicBlockTableRecord, OpenMode.ForRead) as BlockTableRecord;
                                    if (blockDef.ExtensionDictionary.IsNull)
                                    {
                                        Test.Assert(false, "blockDef.ExtensionDictionary.IsNull");
                                    }
                                    DBDictionary dict = trans.GetObject(blockDef.ExtensionDictionary, OpenMode.ForRead) as DBDictionary;
                                    // The definition's extension dictionary keeps the dynamic
                                    // block's evaluation graph under the ACAD_ENHANCEDBLOCK key.
                                    EvalGraph graph = trans.GetObject(dict.GetAt("ACAD_ENHANCEDBLOCK"), OpenMode.ForRead) as EvalGraph;
                                    foreach (int nodeIdx in graph.GetAllNodes())
                                    {
                                        uint nodeId = (uint)nodeIdx;
                                        // GetAllNodes yields ints, while GetNode takes a uint id.
                                        // Nodes are opened ForWrite because the table found below
                                        // is edited in place.
                                        DBObject node = graph.GetNode(nodeId, OpenMode.ForWrite, trans);
                                        if (node is BlockPropertiesTable)
                                        {
                                            BlockPropertiesTable table = node as BlockPropertiesTable;
                                            int cols = table.Columns.Count;
                                            // The sample file is expected to hold a four-column,
                                            // four-row table. The later counts (7 after three
                                            // adds, back to 4 after removals) depend on this.
                                            Test.Assert(cols == 4);
                                            int rows = table.Rows.Count;
                                            Test.Assert(rows == 4);
                                            table.Rows.AddItem();
                                            table.Rows.AddItem();
                                            table.Rows.AddItem();
                                            int itemsCount = 0;
                                            // Counting by enumeration checks that the row
                                            // enumerator sees the three added rows, not just the
                                            // Count property.
                                            foreach (BlockPropertiesTableRow item in table.Rows)
                                            {
                                                itemsCount++;
                                            }
                                            Test.Assert(itemsCount == 7);
                                            // Rows are removed at indices 6, 5, 4 in descending
                                            // order, so each removal leaves the lower indices
                                            // unchanged and exactly the three added rows go.
                                            table.Rows.Remove(6);
                                            table.Rows.Remove(5);
                                            table.Rows.Remove(4);
                                            itemsCount = table.Rows.Count;
                                            Test.Assert(itemsCount == 4);
                                            bool constant = table.Columns[0].Constant;
                                            Test.Assert(!constant);
                                            BlockPropertiesTableRow row0 = table.Rows[0];
                                            // A cell is a ResultBuffer that can hold several
                                            // TypedValues. The double cast requires each value to
                                            // be a boxed double, or it throws
                                            // InvalidCastException.
                                            foreach (TypedValue tv in row0[0])
                                            {
                                                Test.Assert((double)tv.Value == 11);
                                            }
                                            // Sorting on column 0 reorders whole rows. In the
                                            // sample data, row 0 holds 11 before sorting, 10 after
                                            // the ascending sort, and 13 after the descending
                                            // sort.
                                            table.Rows.Sort(table.Columns[0], true);
                                            row0 = table.Rows[0];
                                            foreach (TypedValue tv in row0[0])
                                            {
                                                Test.Assert((double)tv.Value == 10);
                                            }
                                            table.Rows.Sort(table.Columns[0], false);
                                            row0 = table.Rows[0];
                                            foreach (TypedValue tv in row0[0])
                                            {
                                                Test.Assert((double)tv.Value == 13);
                                            }
                                            // The cell is replaced with a one-value buffer using
                                            // group code 40, a real-number code, so reading it
                                            // back yields the double 14.
                                            row0[0] = new ResultBuffer(new TypedValue(40, 14.0));
                                            foreach (TypedValue tv in row0[0])
                                            {
                                                Test.Assert((double)tv.Value == 14);
                                            }

                                            // The array is sized by the row count, which is four
                                            // here, the same as the column count. CopyTo then
                                            // fills it from row 0's cells starting at slot 0, and
                                            // each value is logged.
                                            ResultBuffer[] bufArray = new ResultBuffer[table.Rows.Count];
                                            table.Rows[0].CopyTo(bufArray, 0);
                                            foreach (ResultBuffer buf in bufArray)
                                            {
                                                foreach (TypedValue tv in buf)
                                                {
                                                    WriteToLog("found value: "+tv.Value.ToString());
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                Test.Assert(false, "Could not find expected objectId in the test file.");
                            }
                        }
                    }
                    // Committing before SaveAs keeps the row edits in the database that gets
                    // written out.
                    trans.Commit();
                }
                SaveAs(db, "blocks_test.dwg");
            }
        }

        /// <summary>
        /// Inserts TestDynBlock.dwg as a block named "Test", places a reference at the origin, and
        /// walks its block properties table, checking that every column exposes a non-null
        /// parameter and logging each parameter's name and value.
        /// </summary>
        private void BlockPropertiesTableColumn_NetClassic_715_Test()
        {
            string testPath = GetFileForRead("TestDynBlock.dwg", "*.dwg");
            using (Database db = CreateDatabase(true, true))
            {
                string dynBlockName = "Test";

                using (Transaction trans = db.TransactionManager.StartTransaction())
                {

                    ObjectId insertingBlockID = ObjectId.Null;
                    using (Database blockDB = new Database(false, true))
                    {
                        // The source drawing is read into its own Database. db.Insert copies it in
                        // as a block definition and returns the new block table record id. blockDB
                        // can be disposed right after, because db then owns the copy.
                        blockDB.ReadDwgFile(testPath, System.IO.FileShare.Read, true, null);
                        insertingBlockID = db.Insert(dynBlockName, blockDB, false);
                    }
                    BlockReference dynBlockRef = new BlockReference(Point3d.Origin, insertingBlockID);
                    BlockTableRecord space = trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
                    space.AppendEntity(dynBlockRef);
                    // The reference must be added to the database and the transaction before
                    // IsDynamicBlock and DynamicBlockTableRecord are read below.
                    trans.AddNewlyCreatedDBObject(dynBlockRef, true);

                    if (null != dynBlockRef && dynBlockRef.IsDynamicBlock)
                    {
                        BlockTableRecord blockDef = trans.GetObject(dynBlockRef.DynamicBlockTableRecord, OpenMode.ForRead) as BlockTableRecord;
                        if (null != blockDef)
                        {
                            if (blockDef.ExtensionDictionary.IsNull)
                            {
                                Test.Assert(false, "\nError: blockDef != null && blockDef.ExtensionDictionary.IsNull");
                                // The early returns leave the transaction uncommitted, so
                                // disposing it rolls back the inserted block and reference.
                                return;
                            }
                        }
                        DBDictionary dict = trans.GetObject(blockDef.ExtensionDictionary, OpenMode.ForRead)
                              as DBDictionary;
                        if (null == dict)
                        {
                            return;
                        }

                        EvalGraph graph = trans.GetObject(dict.GetAt("ACAD_ENHANCEDBLOCK"), OpenMode.ForRead) as EvalGraph;
                        if (null == graph)
                        {
                            return;
                        }
                        else
                        {
                            foreach (int nodeIdx in graph.GetAllNodes())
                            {
                                uint nodeId = (uint)nodeIdx;
                                // ForRead is enough here because columns and parameters are only
                                // read.
                                DBObject node = graph.GetNode(nodeId, OpenMode.ForRead, trans);
                                if (node is BlockPropertiesTable)
                                {
                                    BlockPropertiesTable table = node as BlockPropertiesTable;
                                    foreach (BlockPropertiesTableColumn col in table.Columns)
                                    {
                                        // A column's Parameter is the dynamic block parameter the
                                        // column is bound to. Its Value is a ResultBuffer, which
                                        // is written into the log through string interpolation.
                                        IParameter colParameter = col.Parameter;
                                        if (colParameter == null)
                                        {
                                            Test.Assert(false, "\nError: col.Parameter is null!");

                                        }
                                        else
                                        {
                                            ResultBuffer buffer = colParameter.Value;
                                            WriteToLog($"\ncolParameter.Name = {colParameter.Name}, colParameter.Value = {buffer}.");
                                        }
                                    }
                                    table.Dispose();

                                }
                            }
                            graph.Dispose();
                        }
                        dict.Dispose();
                        blockDef.Dispose();
                        space.Dispose();
                        dynBlockRef.Dispose();
                    }

                    // The commit keeps the inserted block definition and reference in db, which is
                    // then discarded when the using block ends.
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Builds a circle on layer 0, locks that layer, then opens the circle in fresh
        /// transactions with each OpenMode and each openErased/forceOpenOnLockedLayer combination.
        /// Read and notify opens are expected to succeed; write opens are expected to succeed only
        /// when forced.
        /// </summary>
        private void GetObject_Test()
        {
            using (var db = new Database(true, true))
            {
                ObjectId id;

                var tm = db.TransactionManager;
                // Create a circle and close (deactivate) it
                using (var t = tm.StartTransaction())
                {
                    using (var circle = new Circle(Point3d.Origin, Vector3d.ZAxis, 2.0))
                    {
                        using (var space = t.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
                        {
                            var btr = (BlockTableRecord)space;

                            // SetDatabaseDefaults puts the circle on the database's current layer,
                            // which in this freshly built database is layer 0. That is why locking
                            // LayerZero affects it.
                            circle.SetDatabaseDefaults(db);
                            id = btr.AppendEntity(circle);
                            t.AddNewlyCreatedDBObject(circle, true);
                        }
                    }

                    // The id is kept after the circle object is disposed. The later transactions
                    // reopen the object by this id only.
                    Test.Assert(!id.IsNull);

                    // Lock layer 0 to prevent the circle from being erased
                    using (var layer = t.GetObject(db.LayerZero, OpenMode.ForWrite))
                    {
                        ((LayerTableRecord)layer).IsLocked = true;
                    }

                    t.Commit();
                }

                // 5. Verify function follow the rule, table is in follow page: 
                // http://docs.autodesk.com/OARX/files/WS1a9193826455f5ff-233d667812ec653e54b-7ffb.htm

                using (var t = tm.StartTransaction())
                {
                    // The third argument is openErased and the fourth is forceOpenOnLockedLayer.
                    // The circle is not erased, so only the fourth argument matters against the
                    // locked layer.
                    using (var entity = t.GetObject(id, OpenMode.ForRead, false, false))
                    {
                        Test.Assert(entity != null, "GetObject(OpenMode.ForRead, false, false) should succeed!");
                        Test.Assert(!entity.Id.IsNull, "GetObject(OpenMode.ForRead, false, false) should succeed!");
                    }
                }

                using (var t = tm.StartTransaction())
                {
                    using (var entity = t.GetObject(id, OpenMode.ForRead, false, true))
                    {
                        Test.Assert(entity != null, "GetObject(OpenMode.ForRead, false, true) should succeed!");
                        Test.Assert(!entity.Id.IsNull, "GetObject(OpenMode.ForRead, false, true) should succeed!");
                    }
                }

                // A ForWrite open on a locked layer without forcing is expected to throw, and the
                // catch expects the error status WasErased. If no exception is thrown, bFailed
                // stays false and the assertion after the try reports it.
                using (var t = tm.StartTransaction())
                {
                    bool bFailed = false;
                    try
                    {
                        using (var entity = t.GetObject(id, OpenMode.ForWrite, false, false))
                        {
                            bFailed = false;
                        }
                    }
                    catch (Teigha.Runtime.Exception ex)
                    {
                        Test.Assert(ex.ErrorStatus == ErrorStatus.WasErased);
                        bFailed = true;
                    }

                    Test.Assert(bFailed, "GetObject(OpenMode.ForWrite, false, false) should fail!");
                }

                using (var t = tm.StartTransaction())
                {
                    using (var entity = t.GetObject(id, OpenMode.ForWrite, false, true))
                    {
                        Test.Assert(entity != null, "GetObject(OpenMode.ForWrite, false, true) should succeed!");
                        Test.Assert(!entity.Id.IsNull, "GetObject(OpenMode.ForWrite, false, true) should succeed!");
                    }
                }

                using (var t = tm.StartTransaction())
                {
                    // ForNotify is expected to open the object even on the locked layer without
                    // forcing.
                    using (var entity = t.GetObject(id, OpenMode.ForNotify, false, false))
                    {
                        Test.Assert(entity != null, "GetObject(OpenMode.ForNotify, false, false) should succeed!");
                        Test.Assert(!entity.Id.IsNull, "GetObject(OpenMode.ForNotify, false, false) should succeed!");
                    }
                }

                using (var t = tm.StartTransaction())
                {
                    using (var entity = t.GetObject(id, OpenMode.ForNotify, false, true))
                    {
                        Test.Assert(entity != null, "GetObject(OpenMode.ForNotify, false, true) should succeed!");
                        Test.Assert(!entity.Id.IsNull, "GetObject(OpenMode.ForNotify, false, true) should succeed!");
                    }
                }

                // The two-argument overload behaves like passing false for both flags: read
                // succeeds, write fails.
                using (var t = tm.StartTransaction())
                {
                    using (var entity = t.GetObject(id, OpenMode.ForRead))
                    {
                        Test.Assert(entity != null, "GetObject(OpenMode.ForRead) should succeed!");
                        Test.Assert(!entity.Id.IsNull, "GetObject(OpenMode.ForRead) should succeed!");
                    }
                }

                using (var t = tm.StartTransaction())
                {
                    bool bFailed = false;
                    try
                    {
                        using (var entity = t.GetObject(id, OpenMode.ForWrite))
                        {
                            bFailed = false;
                        }
                    }
                    catch (Teigha.Runtime.Exception ex)
                    {
                        Test.Assert(ex.ErrorStatus == ErrorStatus.WasErased);
                        bFailed = true;
                    }

                    Test.Assert(bFailed, "GetObject(OpenMode.ForWrite) should fail!");
                }

                using (var t = tm.StartTransaction())
                {
                    using (var entity = t.GetObject(id, OpenMode.ForNotify))
                    {
                        Test.Assert(entity != null, "GetObject(OpenMode.ForNotify) should succeed!");
                        Test.Assert(!entity.Id.IsNull, "GetObject(OpenMode.ForNotify) should succeed!");
                    }
                }

                // After a forced ForWrite open, an unforced ForWrite open of the same object
                // within the same transaction is still expected to throw with WasErased. The force
                // therefore applies to one call, not to the transaction.
                using (var t = tm.StartTransaction())
                {
                    using (var entity = t.GetObject(id, OpenMode.ForWrite, false, true))
                    {
                        Test.Assert(entity != null, "GetObject(OpenMode.ForWrite, false, true) should succeed!");
                        Test.Assert(!entity.Id.IsNull, "GetObject(OpenMode.ForWrite, false, true) should succeed!");
                    }

                    bool bFailed = false;
                    try
                    {
                        using (var entity = t.GetObject(id, OpenMode.ForWrite))
                        {
                            bFailed = false;
                        }
                    }
                    catch (Teigha.Runtime.Exception ex)
                    {
                        Test.Assert(ex.ErrorStatus == ErrorStatus.WasErased);
                        bFailed = true;
                    }

                    Test.Assert(bFailed, "GetObject(OpenMode.ForWrite) should succeed or fail?");
                }
            }
        }

        /// <summary>
        /// Builds a table, writes text into three cells, and sets each cell's text style, height
        /// and colour through its CellRange view. After each setter it reads the value back through
        /// the Cell, then appends the table to the current space.
        /// </summary>
        private void CellSetTextStyleId_Test()
        {
            using (Database db = new Database(true, true))
            {
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    BlockTableRecord btr = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);

                    using (Table table = new Table())
                    {
                        Assert(table != null, "table should not be null !");
                        table.Position = new Point3d(0, 0, 0);
                        table.SetDatabaseDefaults();
                        // InsertColumns(0, 1000, 2) inserts two columns of width 1000 at index 0.
                        // InsertRows(0, 100, 2) inserts two rows of height 100 at index 0.
                        table.InsertColumns(0, 1000, 2);
                        table.InsertRows(0, 100, 2);

                        Cell c = table.Cells[1, 0];
                        Assert(c != null, "c should not be null !");
                        TextStyle style = new TextStyle();
                        Teigha.DatabaseServices.TextStyleTable styleTable = trans.GetObject(db.TextStyleTableId, OpenMode.ForRead) as Teigha.DatabaseServices.TextStyleTable;
                        // Looks up the id of the "Standard" style by name from the text style
                        // table. An indexer on a symbol table throws if the name is absent.
                        ObjectId styleId = styleTable["Standard"];
                        Assert(true, "styleId should not be null !");
                        c.TextString = "Test cell [1,0] Height = 10";
                        c.GetTextString(FormatOption.ForEditing);

                        // cr10 works on the same cell as c, so the Assert after each setter proves
                        // that writes through the range show up on the cell.
                        CellRange cr10 = c;
                        cr10.TextStyleId = styleId;
                        Assert(c.TextStyleId == styleId, "c.TextStyleId should be equal to styleId");
                        cr10.TextHeight = 10;
                        Assert(c.TextHeight == 10.0, "c.TextHeight should be 10");
                        cr10.ContentColor = Color.FromRgb(255, 0, 0);

                        c = table.Cells[1, 1];
                        c.TextString = "Test cell [1,1] Height = 20.5";
                        c.GetTextString(FormatOption.ForEditing);

                        CellRange cr11 = c;
                        cr11.TextStyleId = styleId;
                        Assert(c.TextStyleId == styleId, "c.TextStyleId should be equal to styleId");
                        cr11.TextHeight = 20.5;
                        Assert(c.TextHeight == 20.5, "c.TextHeight should be 20.5");
                        cr11.ContentColor = Color.FromRgb(0, 255, 0);

                        c = table.Cells[2, 0];
                        c.TextString = "Test cell [2,0] Height = 30.5";
                        c.GetTextString(FormatOption.ForEditing);

                        CellRange cr01 = c;
                        cr01.TextStyleId = styleId;
                        Assert(c.TextStyleId == styleId, "c.TextStyleId should be equal to styleId");
                        cr01.TextHeight = 30.5;
                        Assert(c.TextHeight == 30.5, "c.TextHeight should be 30.5");
                        cr01.ContentColor = Color.FromRgb(0, 0, 255);

                        // The table is added to the block table record and the transaction only
                        // after all cell formatting is done. The commit sits inside the table's
                        // using block, so it happens before the object is disposed.
                        btr.AppendEntity(table);
                        trans.AddNewlyCreatedDBObject(table, true);

                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Reads flower.dwg and exports the "ColorLinetype" layer state to a .las file when that
        /// state exists. It then checks that exporting an unknown state name throws a Teigha
        /// exception with the message eKeyNotFound.
        /// </summary>
        private void ExportLayerState_Test()
        {
            using (Database db = new Database(false, true))
            {
                string filePath = GetFileForRead("flower.dwg");
                db.ReadDwgFile(filePath, FileOpenMode.OpenForReadAndAllShare, false, "");
                LayerStateManager lsMgr = db.LayerStateManager;
                string layerStateName = "ColorLinetype";
                // The HasLayerState guard lets a drawing without that state skip the export
                // instead of throwing.
                if (lsMgr.HasLayerState(layerStateName))
                {
                    lsMgr.ExportLayerState(layerStateName, TestAux.OutputDirectory + layerStateName + ".las");
                }
                if (TestAux.isDeleteSaveFiles)
                {
                    File.Delete(TestAux.OutputDirectory + layerStateName + ".las");
                }
                string layerStateName2 = "anything";
                bool bCatched = false;
                try
                {
                    // No such state exists, so this call is expected to throw before anything is
                    // written to the relative path. If it does not throw, bCatched stays false and
                    // the final Assert fails.
                    lsMgr.ExportLayerState(layerStateName2, layerStateName2 + ".las");
                }
                catch (Teigha.Runtime.Exception ex)
                {
                    Assert(ex.Message == "eKeyNotFound");
                    bCatched = true;
                }
                Assert(bCatched, "Should catch the KeyNotFound exception here.");
            }
        }

        /// <summary>
        /// Builds a square region around a radius-5 circle at the origin and checks its area
        /// properties against closed-form values for a 10 by 10 square centred on the origin. The
        /// test returns early when TestAux.CheckSpaModeler reports false.
        /// </summary>
        private void AreaProperties_Test()
        {
            if (!TestAux.CheckSpaModeler())
            {
                return;
            }

            using (Database db = new Database(true, true))
            {
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    using (BlockTable bt = (BlockTable)trans.GetObject(db.BlockTableId, OpenMode.ForWrite))
                    {
                        using (BlockTableRecord btr = (BlockTableRecord)trans.GetObject(bt[Teigha.DatabaseServices.BlockTableRecord.ModelSpace], OpenMode.ForWrite))
                        {
                            using (Circle c = new Circle(Point3d.Origin, Vector3d.ZAxis, 5))
                            {
                                btr.AppendEntity(c);
                                trans.AddNewlyCreatedDBObject(c, true);

                                // The circle's extents are (-5,-5,0) to (5,5,0). They are used
                                // only to size the square around it.
                                Extents3d ext = c.GeometricExtents;
                                Point3d minPoint = ext.MinPoint;
                                Point3d maxPoint = ext.MaxPoint;

                                DBObjectCollection border = new DBObjectCollection();
                                using (Teigha.DatabaseServices.Polyline p = new Teigha.DatabaseServices.Polyline())
                                {
                                    // The four vertices run through the extents' corners with
                                    // bulge 0 and zero widths, giving straight edges. Closed adds
                                    // the fourth edge back to the first vertex.
                                    p.AddVertexAt(0, new Point2d(minPoint.X, minPoint.Y), 0, 0, 0);
                                    p.AddVertexAt(1, new Point2d(minPoint.X, maxPoint.Y), 0, 0, 0);
                                    p.AddVertexAt(2, new Point2d(maxPoint.X, maxPoint.Y), 0, 0, 0);
                                    p.AddVertexAt(3, new Point2d(maxPoint.X, minPoint.Y), 0, 0, 0);

                                    p.Closed = true;

                                    btr.AppendEntity(p);
                                    trans.AddNewlyCreatedDBObject(p, true);

                                    // The polyline stays in border after its using block ends.
                                    // CreateFromCurves reads the geometry from this collection.
                                    border.Add(p);
                                }

                                // CreateFromCurves returns one entry per closed loop it can form.
                                // Here there is one loop, so index 0 is the square region.
                                Region r = (Region)Region.CreateFromCurves(border)[0];
                                btr.AppendEntity(r);
                                trans.AddNewlyCreatedDBObject(r, true);

                                Point3d origin = Point3d.Origin;
                                Vector3d xAxis = Vector3d.XAxis;
                                Vector3d yAxis = Vector3d.YAxis;

                                // origin, xAxis and yAxis fix the plane frame in which the 2D
                                // results are expressed. Here that is the world XY frame, so
                                // centroid and extents come out in world X and Y.
                                RegionAreaProperties prop = r.AreaProperties(ref origin, ref xAxis, ref yAxis);
                                Assert(prop.Area == 100);
                                Assert(prop.Centroid == Point2d.Origin);
                                Assert(prop.Extents.MaxPoint == new Point2d(5, 5));
                                Assert(prop.Extents.MinPoint == new Point2d(-5, -5));
                                // For a square of side a = 10 about its centroid axes, the moment
                                // of inertia is a⁴/12 = 10000/12 ≈ 833.333.
                                Assert(prop.MomentsOfInertia.X == 833.33333333333325);
                                Assert(prop.MomentsOfInertia.Y == 833.33333333333325);
                                Assert(prop.Perimeter == 40.0);
                                Assert(prop.PrincipalAxes[0] == Vector2d.XAxis);
                                Assert(prop.PrincipalAxes[1] == Vector2d.YAxis);
                                Assert(prop.PrincipalMoments == new Vector2d(833.33333333333325, 833.33333333333325));
                                // The product of inertia is 0 because the square is symmetric
                                // about both axes. For the same reason the principal axes are the
                                // X and Y axes.
                                Assert(prop.ProductOfInertia == 0.0);
                                // The radius of gyration is √(I/A) = √(833.333/100) = √8.333 ≈
                                // 2.88675 about each axis.
                                Assert(prop.RadiiOfGyration == new Vector2d(2.8867513459481287, 2.8867513459481287));
                            }
                        }
                    }
                    trans.Commit();
                }
            }
        }
    }
}
