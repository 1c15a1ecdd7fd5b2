/*
 * Exercises Teigha table entities, points, spatial and layer filters and 3D line intersection,
 * checking results with Assert and printing values through TestCore. Every database test follows
 * the same order: get a database (new, or read from a drawing), open a transaction, open the
 * current space or a table for write, add and configure objects, commit, then write the database
 * out with SaveAs under a file name prefix. The tests share no fields and depend on inherited
 * helpers such as CreateDatabase, FillTable, PrintTableParams, BlockInsert and SaveAs.
 * GeLinear3dIntersectTest works on geometry values only and touches no database.
 */
using System;
using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.DatabaseServices.Filters;
using FileShare = System.IO.FileShare;
using Teigha.Geometry;
using Teigha.Colors;
using Exception = Teigha.Runtime.Exception;

namespace TD_MgdTest
{
  partial class Test : TestCore
  {
    private void Table_Test()
    {
      // Builds three tables (plus two copies) in the current space inside a single transaction and
      // saves the result as one drawing.
      Database db = CreateDatabase(true, true);
      TransactionManager tm = db.TransactionManager;

      using (Transaction tr = tm.StartTransaction())
      {
        // The space record stays open for write for the whole method; the finally block below
        // disposes it whatever step fails.
        BlockTableRecord btr = (BlockTableRecord)(db.CurrentSpaceId.GetObject(OpenMode.ForWrite));
        try
        {
          using (Table table = new Table())
          {
            int cw = 10; // columns width
            int rh = 10; // rows height
            // The table is appended and registered with the transaction before any size or layout
            // call, so it already belongs to the database when those calls run.
            btr.AppendEntity(table);
            tm.AddNewlyCreatedDBObject(table, true);
            table.SetDatabaseDefaults(db);
            table.SetSize(3, 4);
            table.SetColumnWidth(cw);
            table.SetRowHeight(rh);
            // GenerateLayout comes after sizing so the 3x4 grid has rows and columns for the loops
            // below to walk.
            table.GenerateLayout();
            table.IsHeaderSuppressed = true;
            table.IsTitleSuppressed = true;
            // idx counts positions; it is incremented inside the second Assert, so the height
            // assigned just after uses the already advanced value.
            int idx = 0;
            // lets print row heights and minimum heights
            foreach (Row row in table.Rows)
            {
              TestCore.WriteLine("MinimumRowHeight = {0}", table.MinimumRowHeight(idx));
              Assert(cw == row.Height);
              Assert(table.RowHeight(idx++) == row.Height);
              row.Height = 10*idx;
            }
            table.Rows[1].Height = 15;
            idx = 0;
            // lets print column widths and minimum widths
            foreach (Column column in table.Columns)
            {
              TestCore.WriteLine("MinimumColumnWidth = {0}", table.MinimumColumnWidth(idx));
              Assert(cw == column.Width);
              Assert(table.ColumnWidth(idx++) == column.Width);
              column.Width = 5*idx;
            }
            table.Columns[1].Width = 12;
            // Recomputes the table block so its geometry reflects the new row heights and column
            // widths.
            table.RecomputeTableBlock(true);

            TestCore.WriteLine("MinimumTableHeight = {0}", table.MinimumTableHeight);
            TestCore.WriteLine("MinimumTableWidth  = {0}", table.MinimumTableWidth);
            TestCore.WriteLine("IsHeaderSuppressed = {0}", table.IsHeaderSuppressed);
            TestCore.WriteLine("IsTitleSuppressed  = {0}", table.IsTitleSuppressed);

            FillTable(table, "table");
            Vector3d normal1 = new Vector3d(1, 1, 0);
            table.Direction = normal1;
            // The direction is stored as a unit vector, so the assertion compares it with the
            // normalized (1,1,0) rather than the value assigned.
            Assert(normal1.GetNormal() == table.Direction);
            table.HorizontalCellMargin = 0.9;
            Assert(0.9 == table.HorizontalCellMargin);
            table.VerticalCellMargin = 0.8;
            Assert(0.8 == table.VerticalCellMargin);
            table.Height = 150;
            table.Width = 150;

            // Recomputed again because direction, margins and overall size changed after the first
            // recompute.
            table.RecomputeTableBlock(true);

            ObjectId idTableStyle = CreateTableStyle(tr, db);
            table.TableStyle = idTableStyle;

            PrintTableParams(table, "Table 1");
            // Test copying one table to another
            {
              using (Table table1 = new Table())
              {
                table1.SetSize(3, 4);
                // Copies every source cell into the target range rows 0..2 and columns 0..3, which
                // is the whole 3x4 target, so row count, column count and the first cell's value
                // must all match the source.
                table1.CopyFrom(table, TableCopyOptions.FillTarget, table.Cells, CellRange.Create(table1, 0, 0, 2, 3));
                TestCore.WriteToLog("Copied table has " + table1.Rows.Count.ToString() + " rows and " + table1.Columns.Count.ToString() + " columns.");
                Assert(table.Rows.Count == table1.Rows.Count);
                Assert(table.Columns.Count == table1.Columns.Count);
                Assert((table.Cells[0, 0].Value).ToString() == (table1.Cells[0, 0].Value).ToString());
              }
            }
          }

          using (Table table = new Table())
          {
            btr.AppendEntity(table);
            tm.AddNewlyCreatedDBObject(table, true);

            // This second table is sized through NumRows and NumColumns instead of SetSize, making
            // a 4x5 grid placed at (100,100).
            table.SetDatabaseDefaults(db);
            table.NumRows = 4;
            table.NumColumns = 5;
            table.Position = new Point3d(100, 100, 0);
            table.SetColumnWidth(20);
            table.SetRowHeight(20);
            table.GenerateLayout();
            table.RecomputeTableBlock(true);

            table.Height = 150;
            table.Width = 150;

            table.RecomputeTableBlock(true);

            CellRange cellRange = table.Cells;

            FillTable(table, "table 2");
            PrintTableParams(table, "Table 2");
            // Height and width must still be 150 after FillTable, which shows filling the cells
            // did not resize the table.
            Assert(150 == table.Height);
            Assert(150 == table.Width);

            // With zero-based indices the full 4x5 range gives BottomRow 3 and RightColumn 4, so
            // val is 12; the same product is checked again after the state change.
            int val = cellRange.BottomRow * cellRange.RightColumn;
            // Marking the whole cell range content-read-only means the text write below is
            // expected to fail with LockViolation.
            cellRange.State = CellStates.ContentReadOnly;
            bool pass = false;
            try
            {
              table.SetTextString(1, 2, "any text");
            }
            catch (Teigha.Runtime.Exception ex)
            {
              Assert(ex.ErrorStatus == ErrorStatus.LockViolation);
              pass = true;
            }
            Assert(pass);
            // Clears the read-only state, and the next two assertions confirm that changing state
            // left the range and the table's own range unchanged.
            cellRange.State = CellStates.None;
            Assert(cellRange.BottomRow * cellRange.RightColumn == val);
            Assert(table.Cells.BottomRow*table.Cells.RightColumn == val);
          }

          using (Table table = new Table())
          {
            btr.AppendEntity(table);
            tm.AddNewlyCreatedDBObject(table, true);

            table.SetDatabaseDefaults(db);
            table.Position = new Point3d(-100, -100, 0);
            // The third table gets its rows and columns through insertion calls instead of SetSize
            // or NumRows, then its layout is generated.
            table.InsertRows(0, 15, 5);
            table.InsertColumns(0, 15, 5);
            table.GenerateLayout();

            FillTable(table, "table 3");
            // These checks only ask whether the operations are allowed; nothing is deleted or
            // inserted here.
            Assert(table.CanDeleteColumns(1, 3));
            Assert(table.CanDeleteRows(1, 2));
            Assert(table.CanInsertColumn(4));
            Assert(table.CanInsertRow(7));


            using (Table table1 = new Table())
            {
              btr.AppendEntity(table1);
              tm.AddNewlyCreatedDBObject(table1, true);
              table1.SetDatabaseDefaults(db);
              table1.GenerateLayout();
              ((RXObject)table1).CopyFrom(table);
              table1.RecomputeTableBlock(true);
              // Set after the copy so table1 is drawn at (-300,-300) instead of the position
              // copied from the source.
              table1.Position = new Point3d(-300, -300, 0);
              FillTable(table1, "table 4");
              PrintTableParams(table1, "Table 4");
              // For an enum, GetHashCode returns its underlying value, so each call passes the row
              // type as the integer flag that SetAlignment takes.
              table1.SetAlignment(CellAlignment.MiddleLeft, RowType.DataRow.GetHashCode());
              table1.SetAlignment(CellAlignment.MiddleRight, RowType.HeaderRow.GetHashCode());
              table1.SetAlignment(CellAlignment.BottomLeft, RowType.TitleRow.GetHashCode());
              table1.SetAlignment(2, 2, CellAlignment.TopRight);
              Assert(CellAlignment.TopRight == table1.Alignment(2, 2));
              table1.SetAlignment(1, -1, CellAlignment.BottomRight);
              table1.SetAlignment(-1, 2, CellAlignment.TopCenter);

              table1.SetBackgroundColor(Teigha.Colors.Color.FromRgb(255, 0, 0), RowType.DataRow.GetHashCode());
              table1.SetBackgroundColor(Teigha.Colors.Color.FromRgb(255, 125, 0), RowType.HeaderRow.GetHashCode());
              table1.SetBackgroundColor(Teigha.Colors.Color.FromRgb(255, 0, 125), RowType.TitleRow.GetHashCode());
              table1.SetBackgroundColor(Teigha.Colors.Color.FromRgb(0, 0, 255), RowType.UnknownRow.GetHashCode());

              table1.SetContentColor(Teigha.Colors.Color.FromRgb(0, 0, 255), RowType.DataRow.GetHashCode());
              table1.SetContentColor(Teigha.Colors.Color.FromRgb(0, 125, 255), RowType.HeaderRow.GetHashCode());
              table1.SetContentColor(Teigha.Colors.Color.FromRgb(0, 1, 255), RowType.TitleRow.GetHashCode());
              table1.SetContentColor(Teigha.Colors.Color.FromRgb(0, 5, 255), RowType.UnknownRow.GetHashCode());
              table1.SetContentColor(1, -1, Teigha.Colors.Color.FromRgb(0, 120, 120));
              table1.SetContentColor(-1, 2, Teigha.Colors.Color.FromRgb(120, 120, 120));
              // A per-cell background colour is set after the row-type colours and read back to
              // check the cell-level value.
              table1.SetBackgroundColor(1, 1, Teigha.Colors.Color.FromRgb(0, 255, 0));
              Assert(Teigha.Colors.Color.FromRgb(0, 255, 0) == table1.BackgroundColor(1, 1));
              // Block rotation and scale of cell (1,3) are printed before and checked after
              // setting both to 2.
              TestCore.WriteLine("BlockRotation(1, 3)  = {0}", table1.BlockRotation(1, 3));
              TestCore.WriteLine("BlockScale(1, 3)  = {0}", table1.BlockScale(1, 3));
              table1.SetBlockRotation(1, 3, 2);
              table1.SetBlockScale(1, 3, 2);
              Assert(2 == table1.BlockRotation(1, 3));
              Assert(2 == table1.BlockScale(1, 3));
              PrintTableParams(table1, "Table 4");
              // Rows are deleted before the per-cell queries below run, so those queries act on
              // the reduced grid.
              table1.DeleteRows(1, 2);
              ObjectId idTbl = table1.BlockTableRecordId(1, 1);
              ObjectId idTbl1 = table1.BlockTableRecordId(2, 2);
              CellStyleMap csMap = table1.CellStyleOverrides(1, 0);
              TableCellType type = table1.CellType(1, 1);

              table1.SetCellType(1, 1, TableCellType.BlockCell);
              Assert(TableCellType.TextCell == table1.CellType(1, 1));
              table1.RecomputeTableBlock(true);
            }
          }
        }
        finally
        {
          // Disposing the space record here releases it even when a step above throws, before the
          // transaction commits or is disposed.
          if (btr != null) btr.Dispose();
        }

        tr.Commit();
      }

      // Saving happens only after the transaction is committed and disposed.
      SaveAs(db, "TableTest_");
    }

    /// <summary>
    /// Opens a drawing, finds one table by a fixed handle and inserts a column into it, then saves
    /// the changed database.
    /// </summary>
    private void TableInherit_Test()
    {
      String strFile = GetFileForRead("insertColumnsAndInherit.dwg", "*.dwg");
      using (Database db = new Database(false, false))
      {
        // The database was built empty (false, false), so all of its content comes from this file.
        db.ReadDwgFile(strFile, FileShare.Read, false, "");
        ObjectId id;
        db.TryGetObjectId(new Handle(0xA4E), out id);
        // A handle with no matching object leaves id null, which is turned into an InvalidObjectId
        // exception.
        if (id.IsNull)
          throw new Exception(ErrorStatus.InvalidObjectId, "Could not find an object with given handle.");

        {
          using (Transaction tr = db.TransactionManager.StartTransaction())
          {
            {
              Table pTable = tr.GetObject(id, OpenMode.ForWrite) as Table;

              // If the object is not a table the method returns with no commit, so the transaction
              // is disposed uncommitted and nothing is saved.
              if (pTable == null)
                return;

              int nColumn = 0; // insert after
              int nCount = 1; // insert columns
              // Inserts nCount columns after column nColumn using the insert-and-inherit call.
              pTable.InsertColumnsAndInherit(nColumn, nCount, 1);
            }
            tr.Commit();
          }

          SaveAs(db, "TableInherit_Test");
        }
      }
    }

    /// <summary>
    /// Adds a default point and a point at (1,2,3) to the current space, changes the first one's
    /// normal, position, ECS rotation and thickness, and prints the values.
    /// </summary>
    private void DBPointTest()
    {
      Database db = CreateDatabase(true, true);
      TransactionManager tm = db.TransactionManager;

      using (Transaction tr = tm.StartTransaction())
      {
        BlockTableRecord btr = (BlockTableRecord)(db.CurrentSpaceId.GetObject(OpenMode.ForWrite));
        try
        {
          DBPoint dbPoint = new DBPoint();
          DBPoint db1 = new DBPoint(new Point3d(1, 2, 3));
          {
            // Both points are appended and registered before any property is set, so the changes
            // are made on objects already in the database.
            btr.AppendEntity(dbPoint);
            tm.AddNewlyCreatedDBObject(dbPoint, true);
            btr.AppendEntity(db1);
            tm.AddNewlyCreatedDBObject(db1, true);

            dbPoint.Normal = new Vector3d(1, 1, 0);
            dbPoint.Position = new Point3d(7, 2, 3);
            TestCore.WriteLine("DBPoint.Position = {0}", dbPoint.Position.ToString());
            TestCore.WriteLine("DBPoint.Position = {0}", db1.Position.ToString());
            TestCore.WriteLine("DBPoint.Position = {0}", dbPoint.Normal.ToString());
            dbPoint.EcsRotation = 2;
            TestCore.WriteLine("DBPoint.EcsRotation = {0}", dbPoint.EcsRotation);
            dbPoint.Thickness = 3;
            TestCore.WriteLine("DBPoint.Thickness = {0}", dbPoint.Thickness);
          }
        }
        finally
        {
          if (btr != null) btr.Dispose();
        }

        tr.Commit();

        // Called inside the using block after Commit, so the saved file holds both points.
        SaveAs(db, "DBPointTest_");
      }
    }

    /// <summary>
    /// Runs two transactions on one database: the first attaches a spatial filter to a block
    /// reference, the second attaches a layer filter to the layer table, and each transaction is
    /// followed by its own save.
    /// </summary>
    private void FiltersTest()
    {
      using (Database db = CreateDatabase(true, true))
      {
        TransactionManager tm = db.TransactionManager;
        using (Transaction tr = tm.StartTransaction())
        {
          {
            using (BlockTableRecord btr = (BlockTableRecord)(tm.GetObject(db.CurrentSpaceId, OpenMode.ForWrite)))
            {
              Teigha.DatabaseServices.Solid3d solid3d1 = new Teigha.DatabaseServices.Solid3d();
              solid3d1.CreateBox(18, 10, 3);
              Teigha.DatabaseServices.Solid3d solid3d2 = new Teigha.DatabaseServices.Solid3d();
              solid3d2.CreateSphere(5);
              // The box and the sphere are handed to BlockInsert, and the returned block
              // definition id is used for the reference placed at (20,0,0).
              ObjectId idBlockDef = BlockInsert(db, tm, "Block Name", solid3d1, solid3d2);
              {
                BlockReference br = new BlockReference(new Point3d(20, 0, 0), idBlockDef);
                btr.AppendEntity(br);
                tm.AddNewlyCreatedDBObject(br, true);

                // These two corner points become the clip boundary of the spatial filter
                // definition and are checked again after reading it back.
                Point2dCollection pnts = new Point2dCollection();
                pnts.Add(new Point2d(11, -5));
                pnts.Add(new Point2d(30, 1.0));
                using (SpatialFilter spa = new SpatialFilter())
                {
                  {
                    using (BlockReference bRef = (BlockReference)(tm.GetObject(br.ObjectId, OpenMode.ForWrite)))
                    {
                      // The extension dictionary must exist before ExtensionDictionary can be
                      // opened on the next line.
                      bRef.CreateExtensionDictionary();
                      using (DBDictionary dict = (DBDictionary)(tm.GetObject(bRef.ExtensionDictionary, OpenMode.ForWrite)))
                        using (DBDictionary dictFilter = new DBDictionary())
                        {
                          // The filter dictionary is set to hard ownership, is stored in the
                          // reference's dictionary under ACAD_FILTER, and holds the spatial filter
                          // under SPATIAL.
                          dictFilter.TreatElementsAsHard = true;
                          dict.SetAt("ACAD_FILTER", dictFilter);
                          dictFilter.SetAt("SPATIAL", spa);
                        }
                    }
                    // This volume is built only to check that its four constructor values read
                    // back unchanged; it is not assigned to the filter.
                    SpatialFilterVolume SpVol = new SpatialFilterVolume(new Point3d(0, 0, 1), new Point3d(10, 10, 10), new Vector3d(1, 0, 0), new Vector2d(1, 0));
                    Assert(new Point3d(0, 0, 1) == SpVol.FromPoint);
                    Assert(new Point3d(10, 10, 10) == SpVol.ToPoint);
                    Assert(new Vector3d(1, 0, 0) == SpVol.UpDirection);
                    Assert(new Vector2d(1, 0) == SpVol.ViewField);
                    // set spatial filter properties
                    SpatialFilterDefinition def = new SpatialFilterDefinition(pnts, new Vector3d(0, 0, 1), 1, 10, 1, true);
                    // The definition is assigned and then read back below, so each assertion
                    // checks a round trip: enabled, back clip 1, front clip 10, elevation 1 and
                    // normal (0,0,1).
                    spa.Definition = def;

                    {
                      // Discarded reads that call the two transform getters without using their
                      // values.
                      _ = spa.ClipSpaceToWorldCoordinateSystemTransform;
                      _ = spa.OriginalInverseBlockTransform;
                    }

                    // check spatial filter properties
                    def = spa.Definition;
                    TestCore.WriteLine("SpatialFilterDefinition.Enable = {0}", def.Enabled);
                    Assert(def.Enabled == true);
                    Assert(1 == def.BackClip);
                    Assert(10 == def.FrontClip);
                    Assert(1 == def.Elevation);
                    Assert(new Vector3d(0, 0, 1) == def.Normal);
                    Point2dCollection set = def.GetPoints();
                    Assert(new Point2d(11, -5) == set[0]);
                    Assert(new Point2d(30, 1.0) == set[1]);
                  {
                    Extents3d ext = new Extents3d(new Point3d(0, 0, 0), new Point3d(100, 100, 100));
                    // The intersection result is discarded; the call is made only to run it
                    // against a 100-unit cube from the origin.
                    spa.ClipVolumeIntersectsExtents(ext);
                    solid3d1.Dispose();
                    solid3d2.Dispose();
                  }
                    _ = spa.IndexClass;
                  }
                }
              }
            }
          }
          tr.Commit();
        }
        SaveAs(db, "FiltersSpaTest_");

        using (Transaction tr2 = tm.StartTransaction())
        {
          {
            using (BlockTableRecord btr = (BlockTableRecord)(tm.GetObject(db.CurrentSpaceId, OpenMode.ForWrite)))
            using (LayerTable layerTable = (LayerTable)(tm.GetObject(db.LayerTableId, OpenMode.ForWrite)))
            using (LayerFilter lyrFilter = new LayerFilter())
            {
              // As with the block reference, the layer table's extension dictionary is created
              // before it is opened for write.
              layerTable.CreateExtensionDictionary();
              using (DBDictionary dictTable = (DBDictionary)(tm.GetObject(layerTable.ExtensionDictionary, OpenMode.ForWrite)))
              {
                using (DBDictionary dictTop = new DBDictionary())
                {
                  dictTop.TreatElementsAsHard = false;
                  // Two dictionaries with soft ownership are added to the layer table's
                  // dictionary, and the layer filter is stored in the second one under *A1.
                  dictTable.SetAt("ACAD_LAYERFILTERS", dictTop);
                }
                using (DBDictionary dictMidl = new DBDictionary())
                {
                  dictMidl.TreatElementsAsHard = false;
                  dictTable.SetAt("ACLYDICTIONARY", dictMidl);
                  dictMidl.SetAt("*A1", lyrFilter);
                }
              }
              using (LayerTableRecord lyr1 = new LayerTableRecord())
              {
                lyr1.Name = "TestLayer1";
                lyr1.Color = Teigha.Colors.Color.FromRgb(255, 0, 0);
                // Both layers are added to the layer table before their names are put into the
                // filter.
                layerTable.Add(lyr1);
                using (LayerTableRecord lyr2 = new LayerTableRecord())
                {
                  lyr2.Name = "TestLayer2";
                  lyr2.Color = Teigha.Colors.Color.FromRgb(0, 255, 0);
                  layerTable.Add(lyr2);
                  lyrFilter.Add(lyr1.Name);
                  lyrFilter.Add(lyr2.Name);
                  // str starts as this class's type name, so the assertion only passes if GetAt
                  // replaced it with the name of the first layer.
                  String str = this.GetType().ToString();
                  lyrFilter.GetAt(0, ref str);
                  Assert(str == lyr1.Name);
                  Assert(2 == lyrFilter.LayerCount);
                  // Of the two names added, only TestLayer2 remains after this removal, so the
                  // count goes from 2 to 1.
                  lyrFilter.Remove(lyr1.Name);
                  Assert(1 == lyrFilter.LayerCount);
                  TestCore.WriteLine("LayerFilter.IsValid = {0}", lyrFilter.IsValid);
                }
              }
            }
          }
          tr2.Commit();
        }
        SaveAs(db, "FiltersLayTest_");
      }
    }

    /// <summary>
    /// Checks IntersectWith on unbounded 3D lines in the XY plane: coincident and parallel pairs
    /// give null, crossing lines give points.
    /// </summary>
    private void GeLinear3dIntersectTest()
    {
      Point3d pnt1 = new Point3d(0, 0, 0);
      Vector3d vec1 = new Vector3d(1, 1, 0);
      Line3d line1 = new Line3d(pnt1, vec1);
      Point3d pnt2 = line1.PointOnLine;
      Vector3d dir = line1.Direction;
      // The direction read back from the line is expected to be already normalized.
      Assert(dir == dir.GetNormal());
      Point3d pnt3 = new Point3d(1, 1, 0);
      Line3d line3 = new Line3d(pnt1, pnt3);
      // line3 runs through the origin toward (1,1,0), the same line as line1, and the assertion
      // expects null for this coincident pair.
      Point3d[] pnts = line1.IntersectWith(line3);
      Assert(pnts == null);
      Point3d pnt4 = new Point3d(2, 2, 0);
      Line3d line4 = new Line3d(pnt3, pnt4);
      // line3 and line4 both lie on y = x, so this pair is also coincident and null is expected.
      Point3d[] pnts1 = line3.IntersectWith(line4);
      Assert(pnts1 == null);
      Point3d pnt5 = new Point3d(2, 0, 0);
      Line3d line5 = new Line3d(pnt1, pnt5);
      // line5 is the x-axis, which crosses y = x at the origin, so a non-null result is expected.
      Point3d[] pnts2 = line1.IntersectWith(line5);
      Assert(pnts2 != null);
      Point3d pnt6 = new Point3d(4, 2, 0);
      Line3d line6 = new Line3d(pnt5, pnt6);
      // line6 runs from (2,0,0) to (4,2,0), direction (2,2,0), parallel to line1 but offset, so
      // null is expected.
      Point3d[] pnts3 = line1.IntersectWith(line6);
      Assert(pnts3 == null);
    }
  }
}
