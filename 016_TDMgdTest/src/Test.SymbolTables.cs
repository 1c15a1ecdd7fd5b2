/*
 * Exercises the Teigha .NET database API through private test routines on the partial Test class.
 * Most routines build a database with CreateDatabase or load a drawing through GetFileForRead and
 * ReadDwgFile. They open objects either directly with Open or through a transaction, print their
 * state with WriteLine or PrintAllProps, and signal failure by throwing System.Exception or
 * calling Assert. The routines shown use no shared fields; each one works only on the database it
 * creates or reads, and some write that database back out through SaveAs.
 */
using System;
using System.Drawing;
using System.IO;

using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.BoundaryRepresentation;
using Teigha.GraphicsInterface;
using Image = System.Drawing.Image;
using Environment = System.Environment;

namespace TD_MgdTest
{
  partial class Test : TestCore
  {
    /// <summary>
    /// Walks the UCS, view, viewport, text style, linetype and regapp tables of a fresh database,
    /// printing every record. It erases or alters some records and adds new ones, then saves the
    /// result as Tables.dwg under TestAux.RootDirectory.
    /// </summary>
    private void TablesTest()
    {
      string filename = TestAux.RootDirectory + "Tables.dwg";
      using (Database db = CreateDatabase(true, true))
      {
        WriteLine("BTR test");

        // The current space block is only read here, so it is opened ForRead and disposed right
        // after printing.
        using (BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.Open(OpenMode.ForRead))
          PrintAllProps(btr, true);

        WriteLine("UCS test");

        using (UcsTable ucsTable = (UcsTable)db.UcsTableId.Open(OpenMode.ForWrite))
        {
          // Each existing UCS record is printed and then erased, so the new record added below is
          // the one left for the saved file to carry.
          foreach (ObjectId testObj in ucsTable)
          {
            UcsTableRecord ucsTableRecord =
              (UcsTableRecord)testObj.Open(OpenMode.ForWrite);
            PrintAllProps(ucsTableRecord, true);
            ucsTableRecord.Erase();
          }

          UcsTableRecord ucsTableRecord2 = new UcsTableRecord();
          ucsTableRecord2.Name = "New UCS";
          ucsTableRecord2.Origin = new Point3d(0, 0, 0);
          // Math.Sqrt(0.5) is about 0.7071, so XAxis (0.7071, 0.7071, 0) and YAxis (-0.7071,
          // 0.7071, 0) are unit vectors at 90 degrees to each other: the world axes turned 45
          // degrees about Z.
          ucsTableRecord2.XAxis = new Vector3d(Math.Sqrt(0.5), Math.Sqrt(0.5), 0);
          ucsTableRecord2.YAxis = new Vector3d(-Math.Sqrt(0.5), Math.Sqrt(0.5), 0);
          // The record is added to the table before Dispose, so disposing only releases the
          // managed wrapper of a record the database now holds.
          ucsTable.Add(ucsTableRecord2);
          ucsTableRecord2.Dispose();
        }

        WriteLine("ViewTable test");

        using (ViewTable viewTable = (ViewTable)db.ViewTableId.Open(OpenMode.ForWrite))
        {
          foreach (ObjectId testObj in viewTable)
          {
            using (ViewTableRecord viewTableRecord =
              (ViewTableRecord)testObj.Open(OpenMode.ForWrite))
            {
              PrintAllProps(viewTableRecord, true);

              // Each view's thumbnail is written as a bitmap whose file name includes the record's
              // object id, so every view gets its own file.
              using (Stream str = new FileStream(
                TestAux.RootDirectory + "Thumbnail " + viewTableRecord.Id.ToString() + ".bmp",
                FileMode.OpenOrCreate))
                viewTableRecord.Thumbnail.Save(str, System.Drawing.Imaging.ImageFormat.Bmp);

              // These axes are perpendicular but not unit length, each being 1.414 long.
              viewTableRecord.SetUcs(new Point3d(0, 0, 0),
                new Vector3d(1, 1, 0), new Vector3d(-1, 1, 0));
            }
          }
        }

        WriteLine("Viewport test");

        // Existing viewport records are printed and erased, and six new ones are then laid out as
        // a 2 by 3 grid.
        using (ViewportTable vt = (ViewportTable)db.ViewportTableId.Open(OpenMode.ForWrite))
        {
          foreach (ObjectId testObj in vt)
          {
            using (ViewportTableRecord vtr =
              (ViewportTableRecord)testObj.Open(OpenMode.ForWrite))
            {
              PrintAllProps(vtr, true);
              vtr.Erase();
            }
          }

          Point3d acadViewCenter = new Point3d(0, 0, 0);
          Vector3d xAxis = new Vector3d(1, 0, 0);
          Vector3d yAxis = new Vector3d(0, 1, 0);
          int numCols = 2;
          int numRows = 3;

          for (int iCols = 0; iCols < numCols; iCols++)
          {
            for (int iRows = 0; iRows < numRows; iRows++)
            {
              // All six records share the name "*active", so together they form one tiled viewport
              // setup instead of separate named ones.
              using (ViewportTableRecord vtr = new ViewportTableRecord())
              {
                vtr.Name = "*active";

                // Use a normalized system
                double left = 1.0 * iCols / numCols;
                // Corners are fractions of a unit square; for example iCols = 1 and iRows = 2 give
                // left 0.5, right 1.0, bottom 2/3 and top 1.0, the upper right tile.
                double right = 1.0 * (iCols + 1) / numCols;
                double bottom = 1.0 * iRows / numRows;
                double top = 1.0 * (iRows + 1) / numRows;

                vtr.LowerLeftCorner = new Point2d(left, bottom);
                vtr.UpperRightCorner = new Point2d(right, top);

                // SetUcs runs before the rotation below, so the first viewport gets the plain
                // world axes and each later one gets the axes left by the previous pass.
                vtr.SetUcs(acadViewCenter, xAxis, yAxis);

                // The angle is 60 degrees times the tile's order (iRows + iCols * 3), giving 0,
                // 60, 120, 180, 240 and 300 degrees. Because xAxis and yAxis are reassigned each
                // pass, the turns add up rather than being measured from the world axes.
                double rotAngle = 2 * Math.PI / (numCols * numRows) *
                  (iRows + iCols * numRows);
                xAxis = xAxis.RotateBy(rotAngle, new Vector3d(1, 1, 1));
                yAxis = yAxis.RotateBy(rotAngle, new Vector3d(1, 1, 1));

                vt.Add(vtr);
              }
            }
          }
        }

        WriteLine("Text style test");

        using (TextStyleTable tst = (TextStyleTable)db.TextStyleTableId.Open(OpenMode.ForWrite))
        {
          foreach (ObjectId testObj in tst)
          {
            // Text style records are only read, so ForRead is enough, and Dispose is called by
            // hand after printing.
            TextStyleTableRecord tstr =
              (TextStyleTableRecord)testObj.Open(OpenMode.ForRead);
            PrintAllProps(tstr, true);
            tstr.Dispose();
          }
            
          {
            // The bare braces only limit the scope of the new record; it gets just a name before
            // being added.
            TextStyleTableRecord tstr2 = new TextStyleTableRecord();
            tstr2.Name = "TestStyle";
            tst.Add(tstr2);
            tstr2.Dispose();
          }
        }

        WriteLine("LineType test");

        using (LinetypeTable ltt = (LinetypeTable)db.LinetypeTableId.Open(OpenMode.ForWrite))
        {
          foreach (ObjectId testObj in ltt)
          {
            using (LinetypeTableRecord ltr =
              (LinetypeTableRecord)testObj.Open(OpenMode.ForRead))
              PrintAllProps(ltr, true);
          }
          
          {
            LinetypeTableRecord ltr2 = new LinetypeTableRecord();
            ltr2.Name = "TestType";
            ltt.Add(ltr2);
            ltr2.Dispose();
          }
        }

        WriteLine("reg app test");

        using (RegAppTable rat = (RegAppTable)db.RegAppTableId.Open(OpenMode.ForWrite))
        {
          // Registered applications are printed but left unchanged, and no record is added.
          foreach (ObjectId testObj in rat)
          {
            RegAppTableRecord ratr =
              (RegAppTableRecord)testObj.Open(OpenMode.ForRead);
            PrintAllProps(ratr, true);
            ratr.Dispose();
          }
        }

        // The save happens while db is still open, after every table's using block has closed its
        // table.
        db.SaveAs(filename, DwgVersion.AC1032);
      }
    }

    /// <summary>
    /// Checks Handle.IsOne, == and != on fixed values and prints one handle's text, value and hash
    /// code.
    /// </summary>
    private void HandleTest()
    {
      Handle first = new Handle(1), second = new Handle(31), third = new Handle(2), fourth = new Handle(0);
      // Only Handle(1) should report IsOne; the values 31, 2 and 0 must not.
      if ((!first.IsOne) || second.IsOne || third.IsOne || fourth.IsOne)
        throw new System.Exception("Handle.IsOne is broken");

      if (first == second)
        throw new System.Exception("Handle.== is broken");

      if (first != second)
      {
      }
      else
        throw new System.Exception("Handle.!= is broken");

      WriteLine("Handle.ToString() = ", second.ToString());
      WriteLine("Handle.Value = ", second.Value);
      WriteLine("Handle.GetHashCode() = ", second.GetHashCode());

      if (second.Equals((object)first))
        throw new System.Exception("Handle.== is broken");
    }

    /// <summary>
    /// Checks that an object opened ForRead rejects a change, and that the same object accepts it
    /// after UpgradeOpen.
    /// </summary>
    private void DbObjectTest1()
    {
      BlockTableRecord btr = (BlockTableRecord)(CreateDatabase(true, true).CurrentSpaceId).Open(OpenMode.ForRead);
      try
      {
        // The flag starts true and is cleared only when AppendEntity throws. If the append on a
        // read-only record goes through without an exception, the test fails.
        bool hadErrors = true;
        {
          DBText dbText = new DBText();
          try
          {
            btr.AppendEntity(dbText);
          }
          catch (System.Exception e1)
          {
            if (e1.InnerException != null)
              WriteToLog(e1.InnerException.Message);
            WriteToLog(e1.Message);
            hadErrors = false;
          }
          if (hadErrors)
            throw new System.Exception("ObjectId.Open(OpenMode.ForRead) allowed to modify object");
          else
            btr.UpgradeOpen();

          // After UpgradeOpen the block is open for write, so the same text entity is appended
          // again, and this time no exception is expected.
          btr.AppendEntity(dbText);
        }
      }
      finally
      {
        btr.Dispose();
      }
    }

    /// <summary>
    /// Whatever name is passed in, the fixed file Polyline2d_test.dwg is used, drawn once under
    /// each of three regen types.
    /// </summary>
    private void WorldDrawTest(string fileForRead)
    {
      fileForRead = "Polyline2d_test.dwg";
      WorldDrawTestIns(RegenType.StandardDisplay, fileForRead);
      WorldDrawTestIns(RegenType.RenderCommand, fileForRead);
      WorldDrawTestIns(RegenType.ForExplode, fileForRead);
    }

    /// <summary>
    /// Loads the drawing and calls WorldDraw on every entity in the current space, passing a
    /// TestWorldDraw built for the given regen type.
    /// </summary>
    private void WorldDrawTestIns(RegenType rt, string fileForRead)
    {
      string filename = GetFileForRead(fileForRead, "*.dwg");
      using (Database db = CreateDatabase(false, true))
      {
        db.ReadDwgFile(filename, FileShare.Read, false, "");
        using (TestWorldDraw wd = new TestWorldDraw(db, rt))
        {
          TransactionManager tm = db.TransactionManager;
          using (Transaction trans = tm.StartTransaction())
          {
            using (BlockTableRecord btr =
              (BlockTableRecord)trans.GetObject(
              db.CurrentSpaceId, OpenMode.ForRead))
            {
              // GetObject is called within the open transaction, so each entity is opened through
              // it and released when it ends.
              foreach (ObjectId id in btr)
                ((Drawable)id.GetObject(OpenMode.ForRead)).WorldDraw(wd);
            }
          }
        }
      }
    }

    /// <summary>
    /// Like WorldDrawTest, this uses the fixed file Polyline2d_test.dwg, but it runs only the
    /// StandardDisplay regen type.
    /// </summary>
    private void ViewportDrawTest(string fileForRead)
    {
      fileForRead = "Polyline2d_test.dwg";
      ViewportDrawTestIns(RegenType.StandardDisplay, fileForRead);
    }

    /// <summary>
    /// Mirrors WorldDrawTestIns but calls ViewportDraw with a TestViewportDraw on each entity in
    /// the current space.
    /// </summary>
    private void ViewportDrawTestIns(RegenType rt, string fileForRead)
    {
      string filename = GetFileForRead(fileForRead, "*.dwg");
      using (Database db = CreateDatabase(false, true))
      {
        db.ReadDwgFile(filename, FileShare.Read, false, "");
        using (TestViewportDraw vd = new TestViewportDraw(db, rt))
        {
          TransactionManager tm = db.TransactionManager;
          using (Transaction trans = tm.StartTransaction())
          {
            using (BlockTableRecord btr =
              (BlockTableRecord)trans.GetObject(
              db.CurrentSpaceId, OpenMode.ForRead))
            {
              foreach (ObjectId id in btr)
                ((Drawable)id.GetObject(OpenMode.ForRead)).ViewportDraw(vd);
            }
          }
        }
      }
    }

    /// <summary>
    /// The PolyPolygonTest steps run in a fixed order: InitializeTest gets a fresh database, then
    /// DoTest, then DeinitializeTest.
    /// </summary>
    private void PolyPolygon_Test()
    {
      PolyPolygonTest the_test = new PolyPolygonTest();

      the_test.InitializeTest(CreateDatabase(true, true));

      the_test.DoTest();

      the_test.DeinitializeTest();
    }

    private void DWGFilerTest(string fileForRead)
    {
      // A fixed drawing is the default, and a non-empty argument replaces it.
      string filename = GetFileForRead("B65E1-AR-D05-004.dwg", "*.dwg");
      if (fileForRead.Length > 0)
        filename = GetFileForRead(fileForRead, "*.dwg");
      Database db = CreateDatabase(false, true);
      // Database event handlers are attached before ReadDwgFile, so they are present while the
      // file loads, and they are detached further down.
      DatabaseEventsAdd(db);
      db.ReadDwgFile(filename, FileShare.Read, false, "");

      TestDwgFiler tdf = new TestDwgFiler(db);

      using (Transaction groupTrans = db.TransactionManager.StartTransaction())
      {
        int i = 0;
        // The current space block and its entities are opened with Open rather than through
        // groupTrans.
        using (BlockTableRecord btr =
          (BlockTableRecord)db.CurrentSpaceId.Open(OpenMode.ForRead))
        {
          foreach (ObjectId id in btr)
          {
            using (DBObject obj = id.Open(OpenMode.ForRead))
            {
              WriteLine(string.Format("Element {0}", i++));

              Drawable drw = obj.Drawable;
              WriteLine(string.Format("Drawable {0}", drw));

              // Each entity is written through TestDwgFiler, so the filer receives the DWG output
              // of every object in current-space order.
              obj.DwgOut(tdf);
            }
          }
        }
        groupTrans.Commit();
      }

      DatabaseEventsRemove(db);

      using (Database db1 = CreateDatabase(true, true))
      {
        // This part works on LayoutManager.Current, not on a layout manager taken from db1.
        LayoutManager myLm = LayoutManager.Current;

        // The handler is removed later with a new delegate instance; this works because C#
        // delegates compare equal when they share target and method.
        db1.ObjectAppended +=
                  new ObjectEventHandler(db_ObjectAppended);

        int layCount = myLm.LayoutCount;
        string layCurrent = myLm.CurrentLayout;

        // Layout sequence: create "123", clone it as "5782", copy that to "5783", rename "123" to
        // "578", then delete "5782". Layouts "578" and "5783" remain.
        ObjectId id1 = myLm.CreateLayout("123");
        myLm.CloneLayout("123", "5782", 1);
        myLm.CopyLayout("5782", "5783");
        myLm.RenameLayout("123", "578");
        // The rename must keep the object id, so "578" has to resolve to the id returned for
        // "123".
        Assert(myLm.GetLayoutId("578") == id1);
        myLm.DeleteLayout("5782");
        myLm.CurrentLayout = "Layout1";

        db1.ObjectAppended -=
          new ObjectEventHandler(db_ObjectAppended);
      }

    }

    /// <summary>
    /// Runs the same layout sequence as DWGFilerTest, with a LayoutCreated handler attached
    /// alongside ObjectAppended, so the created, cloned and copied layouts can raise events.
    /// </summary>
    private void Events7008Test(string fileForRead)
    {
      using (Database db1 = CreateDatabase(true, true))
      {
        LayoutManager myLm = LayoutManager.Current;

        db1.ObjectAppended +=
            new ObjectEventHandler(db_ObjectAppended);
        myLm.LayoutCreated +=
          new LayoutEventHandler(layMgr_LayoutCreated);

        int layCount = myLm.LayoutCount;
        string layCurrent = myLm.CurrentLayout;

        ObjectId id1 = myLm.CreateLayout("123");
        myLm.CloneLayout("123", "5782", 1);
        myLm.CopyLayout("5782", "5783");
        myLm.RenameLayout("123", "578");
        Assert(myLm.GetLayoutId("578") == id1);
        myLm.DeleteLayout("5782");
        myLm.CurrentLayout = "Layout1";

        db1.ObjectAppended -=
              new ObjectEventHandler(db_ObjectAppended);
        myLm.LayoutCreated -=
          new LayoutEventHandler(layMgr_LayoutCreated);
      }
    }

    /// <summary>
    /// Builds a single ray in the current space inside a transaction, commits it, and saves the
    /// database under the prefix "RayTest_".
    /// </summary>
    private void RayTest()
    {

      Database db = CreateDatabase(true, true);
      TransactionManager tm = db.TransactionManager;
      using (Transaction groupTrans = tm.StartTransaction())
      {
        BlockTableRecord btr = (BlockTableRecord)(db.CurrentSpaceId.GetObject(OpenMode.ForWrite));
        try
        {
          Ray rayVect = new Ray();
          rayVect.BasePoint = new Point3d(10, 0, 0); 
          rayVect.UnitDir = new Vector3d(2, 2, 0);
          // SecondPoint is assigned after UnitDir, and the three values printed next show the
          // state the ray keeps.
          rayVect.SecondPoint = new Point3d(0, 10, 0);
          WriteLine("Circle.BasePoint = {0}", rayVect.BasePoint);
          WriteLine("Circle.SecondPoint = {0}", rayVect.SecondPoint);
          WriteLine("Circle.UnitDir = {0}", rayVect.UnitDir);
          btr.AppendEntity(rayVect);
          // Registering the new ray with the transaction lets the commit below finish adding it;
          // the managed wrapper is then disposed.
          tm.AddNewlyCreatedDBObject(rayVect, true);
          rayVect.Dispose();
        }
        finally
        {
          // The block record is disposed in finally, so it is released even if building the ray
          // throws, and this happens before the commit.
          btr.Dispose();
        }
        groupTrans.Commit();
      }
      SaveAs(db, string.Format("RayTest_"));
    }

    /// <summary>
    /// Prints the MlineStyle's name, description, cap and angle settings and fill settings, one
    /// line each.
    /// </summary>
    private void PrintMlineStyle(MlineStyle mlStyle)
    {
      WriteLine("MlineStyle.Name = {0}", mlStyle.Name);
      WriteLine("MlineStyle.Description = {0}", mlStyle.Description);
      WriteLine("MlineStyle.StartAngle = {0}", mlStyle.StartAngle);
      WriteLine("MlineStyle.EndAngle = {0}", mlStyle.EndAngle);
      WriteLine("MlineStyle.ShowMiters = {0}", mlStyle.ShowMiters);
      WriteLine("MlineStyle.StartSquareCap = {0}", mlStyle.StartSquareCap);
      WriteLine("MlineStyle.EndSquareCap = {0}", mlStyle.EndSquareCap);
      WriteLine("MlineStyle.EndInnerArcs = {0}", mlStyle.EndInnerArcs);
      WriteLine("MlineStyle.EndRoundCap = {0}", mlStyle.EndRoundCap);
      WriteLine("MlineStyle.StartInnerArcs = {0}", mlStyle.StartInnerArcs);
      WriteLine("MlineStyle.StartRoundCap = {0}", mlStyle.StartRoundCap);
      WriteLine("MlineStyle.Filled = {0}", mlStyle.Filled);
      WriteLine("MlineStyle.FillColor = {0}", mlStyle.FillColor.ToString());
    }

    private void MlineStyleElementTest(MlineStyle mlStyle)
    {
      // The element count is printed only when there is at least one element; with none the loop
      // below also prints nothing.
      if (mlStyle.Elements.Count > 0)
        WriteLine("MlineStyleElement.Elements = {0}", mlStyle.Elements.Count);
      
      int j = 0;
      // The typed enumerator is walked by hand, with j counting elements from 0 to label each
      // printed block.
      MlineStyleElementCollectionEnumerator msecEnum = mlStyle.Elements.GetEnumerator();
      while (msecEnum.MoveNext())
      {
        MlineStyleElement mlStyleElem = msecEnum.Current;
        WriteLine("MlineStyleElement {0}", j++);
        WriteLine("MlineStyleElement.ToString {0}", mlStyleElem.ToString());
        WriteLine("MlineStyleElement.Offset = {0}", mlStyleElem.Offset);
        WriteLine("MlineStyleElement.Color {0}", mlStyleElem.Color);
        WriteLine("MlineStyleElement.Linetype {0}", mlStyleElem.LinetypeId);
      }
    }
  }
}
