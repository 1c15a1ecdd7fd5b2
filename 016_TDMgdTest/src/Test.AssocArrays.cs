/*
 * Exercises Teigha drawing APIs through test methods of the partial Test class. Three methods
 * build rectangular, polar and path associative arrays in new drawings made through DwgData, query
 * and edit them, then evaluate the associative network before saving. The others check 2D line
 * overlap, round trips of modeler triangulation parameters, PDF and DGN underlay attachment, a
 * bitmap device snapshot, and plot media validation. Each method works on its own DwgData or
 * database. Entities are saved before their ObjectIds are collected as array sources, and underlay
 * definitions are stored in their dictionary before a reference takes their id.
 */
namespace TD_MgdTest
{
  using System;
  using Teigha.DatabaseServices;
  using Teigha.Geometry;
  internal partial class Test : TestCore
  {
    public void CreateAssocArrayRect()
    {
      // Builds a rectangular array from one circle, then runs the array's query and edit calls in
      // sequence on the same array before evaluating and saving.
      DwgData dat = new DwgData();
      dat.name = "AssocArray_Test_AssocArrayRect";
      dat.MakeNewDwg();
      Circle circle = new Circle(new Point3d(0.0, 0.0, 0.0), new Vector3d(0.0, 0.0, 1.0), 1.0);
      circle.ColorIndex = 2;
      // The circle is saved before its ObjectId is read on the next lines, so the collection gets
      // a database id for the array source.
      dat.SaveEntityToDwg(circle);
      ObjectIdCollection collection = new ObjectIdCollection();
      collection.Add(circle.ObjectId);
      VertexRef baseVertex = new VertexRef(new Point3d(0.0, 0.0, 0.0));
      double       rowSpacing      = 3.0;
      double       levelSpacing    = 3.0;
      double       rowElevation    = 2.0;
      int          rowCount        = 3;
      int          levelCount      = 3;
      int          levelElevation  = 1;
      double       columnSpacing   = 0.0;
      double       columnRefHeight = 0.0;
      // The locals are passed by position, so the order of arguments here, not the local names,
      // decides which value each constructor parameter receives.
      AssocArrayRectangularParameters parameters = new AssocArrayRectangularParameters(
        rowSpacing, 
        levelSpacing, 
        rowElevation, 
        rowCount, 
        levelCount, 
        levelElevation, 
        columnSpacing, 
        columnRefHeight);
      // PI / 2 is 90 degrees, which agrees with the perpendicular X and Y directions set on the
      // next two lines.
      parameters.AxesAngle       = Math.PI / 2.0;
      parameters.XAxisDirection  = new Vector3d(1.0, 0.0, 0.0);
      parameters.YAxisDirection  = new Vector3d(0.0, 1.0, 0.0);
      // Applies the same count and spacing again through the setter overloads that take two extra
      // string arguments.
      parameters.SetRowCount(rowCount, "RowCount", "");
      parameters.SetRowSpacing(rowSpacing, "RowSpacing", "");
      AssocArray array = AssocArray.CreateArray(collection, baseVertex, parameters);
      // Reads each parameter back through its getter after the array has been created from this
      // parameters object.
      Vector3d  normal = parameters.BaseNormal;
      VertexRef point  = parameters.BasePoint;
      int       row    = parameters.LevelCount;
      double    el     = parameters.LevelSpacing;
      int       level  = parameters.RowCount;
      double    roe    = parameters.RowElevation;
      double    ros    = parameters.RowSpacing;
      // These setters change the parameters object after creation, and the assertion below checks
      // that BasePoint returns the point just assigned.
      parameters.BasePoint    = new VertexRef(new Point3d(10.0, 10.0, 10.0));
      parameters.BaseNormal   = new Vector3d(0.0, 1.0, 0.0);
      parameters.RowElevation = 10.5;
      Assert(parameters.BasePoint.Point == new VertexRef(new Point3d(10.0, 10.0, 10.0)).Point);
      // Removes the circle only from the local collection. The two log lines put that count beside
      // the array's own SourceEntities list.
      collection.Remove(circle.ObjectId);
      WriteToLog("count of sourceEntities: " + collection.Count);
      ObjectIdCollection sourceEntities = array.SourceEntities;
      WriteToLog("count of array source entities: " + sourceEntities.Count);

      // Opens the array entity for write in the DwgData transaction and moves it by (5, 5, 5).
      Entity en = (dat.tr.GetObject(array.EntityId, OpenMode.ForWrite) as Entity);
      en.TransformBy(Matrix3d.Displacement(new Vector3d(5.0, 5.0, 5.0)));
      // Gets the array again from its entity id. The IsAssociativeArray calls run on that id and
      // later on a plain circle, and their results are not checked.
      AssocArray arrayBack = AssocArray.GetAssociativeArray(array.EntityId);
      AssocArray.IsAssociativeArray(array.EntityId);
      Circle circle2 = new Circle(new Point3d(0.5, 0.0, 0.0), new Vector3d(0.0, 0.0, 1.0), 1.0);
      circle2.ColorIndex = 2;
      dat.SaveEntityToDwg(circle2);
      AssocArray.IsAssociativeArray(circle2.ObjectId);
      // Adds circle2 as a source with the origin as its base point, then removes it again.
      arrayBack.AddSourceEntity(circle2.ObjectId, Point3d.Origin);
      arrayBack.RemoveSourceEntity(circle2.ObjectId);
      // The indexing below needs getItems to return at least two locators, or locators[1] throws
      // IndexOutOfRangeException.
      ItemLocator[] locators = arrayBack.getItems(true);
      ItemLocator locator1 = new ItemLocator(1, 1, 0);
      ItemLocator locator2 = new ItemLocator(2, 1, 0);
      // Moves the item at locator2 by (0.3, 0.3, 0), then reads that item's transform back.
      arrayBack.TransformItemBy(locator2, Matrix3d.Displacement(new Vector3d(0.3, 0.3, 0.0)));
      arrayBack.GetItemTransform(locator2);
      // Deletes the first two items, one with false and one with true as the second argument. The
      // IsErased calls then query both these locators and the two built by hand.
      arrayBack.DeleteItem(locators[0], false);
      arrayBack.DeleteItem(locators[1], true);
      arrayBack.IsErased(locator1);
      arrayBack.IsErased(locator2);
      arrayBack.IsErased(locators[0]);
      arrayBack.IsErased(locators[1]);
      arrayBack.GetParameters();
      arrayBack.ResetItems();
      // Explodes the array after the item edits and resets. The network evaluation that follows
      // runs on the database as it stands after that.
      AssocArray.Explode(array.EntityId);
      // Evaluates the database's top-level associative network so pending array actions run before
      // the drawing is written.
      AssocManager.EvaluateTopLevelNetwork(dat.db, (object) null, 0);
      dat.SaveDwgAndClose(true);
    }

    public void CreateAssocArrayPolar()
    {
      // Builds a polar array from a line and a circle around the circle's centre, then moves the
      // array entity and saves.
      DwgData dat = new DwgData();
      dat.name = "AssocArray_Test_AssocArrayPolar";
      dat.MakeNewDwg();
      Circle circle = new Circle(new Point3d(35.0, 10.0, 0.0), new Vector3d(0.0, 0.0, 1.0), 3.0);
      circle.ColorIndex = 4;
      dat.SaveEntityToDwg(circle);
      Line line = new Line(new Point3d(34.0, 9.0, 0.0), new Point3d(36.0, 11.0, 0.0));
      line.ColorIndex = 2;
      dat.SaveEntityToDwg(line);
      ObjectIdCollection collection = new ObjectIdCollection();
      collection.Add(line.ObjectId);
      collection.Add(circle.ObjectId);
      // The base vertex is the circle centre (35, 10, 0), not the origin.
      VertexRef baseVertex = new VertexRef(circle.Center);
      AssocArrayPolarParameters parameters = new AssocArrayPolarParameters();
      parameters.Direction     = AssocArrayPolarParameters.ArcDirection.kArcDirectionCCW;
      parameters.Radius        = 10.0;
      parameters.RotateItems   = true;
      parameters.LevelCount    = 1;
      parameters.LevelSpacing  = 1.0;
      parameters.RowCount      = 3;
      parameters.RowSpacing    = 30.0;
      parameters.ItemCount          = 8;
      parameters.StartAngle         = 0.0;
      // This is integer division: with ItemCount 8 it gives 360 / 7 = 51, not 51.43, before the
      // value is assigned.
      parameters.AngleBetweenItems  = 360 / (parameters.ItemCount - 1);
      parameters.FillAngle          = 360.0;
      AssocArray array = AssocArray.CreateArray(collection, baseVertex, parameters);
      Entity en = (dat.tr.GetObject(array.EntityId, OpenMode.ForWrite) as Entity);
      // Displaces the array by the centre's position vector, which is (35, 10, 0).
      en.TransformBy(Matrix3d.Displacement(circle.Center.GetAsVector()));
      AssocManager.EvaluateTopLevelNetwork(dat.db, (object) null, 0);
      dat.SaveDwgAndClose();
    }
    private void CreateAssocArrayPath()
    {
      // Builds a path array of a circle and a line along a five-point spline, using measured
      // spacing.
      DwgData dat = new DwgData();
      dat.name = "AssocArray_Test_AssocArrayPath";
      dat.MakeNewDwg();
      Circle circle = new Circle(new Point3d(-10.0, 0.0, 0.0), new Vector3d(0.0, 0.0, 1.0), 1.0);
      circle.ColorIndex = 3;
      dat.SaveEntityToDwg(circle);
      Line line = new Line(new Point3d(-11.0, -1.0, 0.0), new Point3d(-9.0, 1.0, 0.0));
      line.ColorIndex = 1;
      dat.SaveEntityToDwg(line);
      double startParam = 0.0;
      int    degree     = 4;
      int    numPts     = 5;
      // Flat x, y, z triples for the spline's five control points, 15 values in all.
      double[] pt = new double[] { -6.8447, 0.943, 0.0, -5.1409, -3.0562, 0.0, -2.4095, 
        2.1049, 0.0, 3.459, -3.9479, 0.0, 7.137, 6.3472, 0.0 };
      Point3dCollection ctrlPts = new Point3dCollection();
      // cnt advances three times per pass, and C# evaluates arguments left to right, so point i
      // takes pt[3i], pt[3i+1], pt[3i+2]. For example, i = 1 takes indices 3 to 5, which gives
      // (-5.1409, -3.0562, 0).
      for (int i = 0, cnt = 0; i < numPts; ++i)
      {
        ctrlPts.Add(new Point3d(pt[cnt++], pt[cnt++], pt[cnt++]));
      }
      Spline spline = new Spline(ctrlPts, degree, startParam);
      dat.SaveEntityToDwg(spline);
      // All three entities are moved by (60, 10, 0) after being saved, so the array is built from
      // their moved positions.
      Matrix3d mat = Matrix3d.Displacement(new Vector3d(60.0, 10.0, 0.0));
      circle.TransformBy(mat);
      line.TransformBy(mat);
      spline.TransformBy(mat);
      ObjectIdCollection collection = new ObjectIdCollection();
      collection.Add(circle.ObjectId);
      collection.Add(line.ObjectId);
      VertexRef         baseVertex           = new VertexRef(Point3d.Origin);
      int               numItems             = 6;
      // GetDistanceAtParameter at EndParam is the spline's full length, so spacing is that length
      // divided by 6. A length of 24 would give 4.
      double            spacing              = spline.GetDistanceAtParameter(spline.EndParam) / numItems;
      double            endSpacing           = 1.0;
      double            startSpacing         = 1.0;
      int               numLevels            = 1;
      int               levelSpacing         = 1;
      double            columnRefHeight      = 5.0;

      AssocArrayPathParameters parameters = new AssocArrayPathParameters(
        spacing, 
        endSpacing, 
        startSpacing, 
        numItems, 
        numLevels, 
        levelSpacing, 
        columnRefHeight);
      parameters.Method = AssocArrayPathParameters.MethodType.kMeasure;
      parameters.Path                        = new EdgeRef(spline);
      parameters.AlignItems                  = true;
      parameters.EndOffset                   = 0.0;
      // These setters run after the constructor, so ItemCount and ItemSpacing are 1 and 1.0 when
      // CreateArray runs, whatever the constructor took from numItems and spacing.
      parameters.ItemCount                   = 1;
      parameters.ItemSpacing                 = 1.0;
      parameters.PathDirection               = true;
      parameters.StartOffset                 = 0.0;
      AssocArray.CreateArray(collection, baseVertex, parameters);
      // Reads the path EdgeRef's curve, validity, emptiness, entity and subentity id after
      // creation, then copies it into a fresh EdgeRef.
      EdgeRef path = parameters.Path;
      var  pathCurve          = path.Curve;
      var  isPathValid        = path.IsValid;
      var  isPathEmpty        = path.IsEmpty;
      var  pathEntity         = path.Entity;
      var  nullId             = CompoundObjectId.NullId();
      var  pathSubentId       = path.SubentId;
      new EdgeRef().CopyFrom(path);
      AssocManager.EvaluateTopLevelNetwork(dat.db, (object) null, 0);
      dat.SaveDwgAndClose();
    }

    private void LinearEntity2d_Test()
    {
      // Checks that Overlap returns a value for collinear lines and null for parallel, distinct
      // ones.
      bool overlap = false;
      var p1L11 = new Point2d(0.0, 0.0);
      var p2L11 = new Point2d(10.0, 0.0);
      var p1L21 = new Point2d(5.0, 0.0);
      var p2L22 = new Point2d(15.0, 0.0);
      var line1 = new Line2d(p1L11, p2L11);
      var line2 = new Line2d(p1L21, p2L22);
      // Both lines lie on y = 0, and their defining points share the span x = 5 to 10, so an
      // overlap is expected.
      if (line1.Overlap(line2) != null)
      {
        overlap = true;
      }
      else
      {
        overlap = false;
      }
      Assert(overlap);

      // line2 now lies on y = 1, parallel to line1 but apart from it, so Overlap should return
      // null.
      p1L21 = new Point2d(10.0, 1.0);
      p2L22 = new Point2d(15.0, 1.0);
      line2 = new Line2d(p1L21, p2L22);
      if (line1.Overlap(line2) != null)
      {
        overlap = true;
      }
      else
      {
        overlap = false;
      }
      Assert(!overlap);
    }
    private void ModelerModule_Test()
    {
      // The as cast yields null if the loaded module is not a ModelerModule, and the assertion
      // catches that case as well as a failed load.
      Teigha.ModelerGeometry.ModelerModule modeler = 
        Teigha.Runtime.SystemObjects.DynamicLinker.LoadModule("ModelerGeometry", false, true) 
        as Teigha.ModelerGeometry.ModelerModule;
      Assert(modeler != null);
      Teigha.ModelerGeometry.TriangulationParams params1 = 
        new Teigha.ModelerGeometry.TriangulationParams(false);
      Teigha.ModelerGeometry.TriangulationParams params2 = 
        new Teigha.ModelerGeometry.TriangulationParams(true);
      // params1 comes from false and params2 from true. These asserts require == and Equals to
      // hold for an instance with itself and to fail between the two.
      Assert(params1 == params1);
      Assert(params1.Equals(params1));
      Assert(!(params1 == params2));
      Assert(!params1.Equals(params2));
      params2.MaxNumGridLines = 3u;
      Assert(params2.MaxNumGridLines == 3u);
      params2.NormalTolerance = 4.0;
      Assert(params2.NormalTolerance == 4.0);
      params2.GridAspectRatio = 5.0;
      Assert(params2.GridAspectRatio == 5.0);
      params2.PointsPerEdge = 3u;
      Assert(params2.PointsPerEdge == 3u);
      params2.FastMode = true;
      Assert(params2.FastMode);
      params1.BetweenKnots = 10;
      Assert(params1.BetweenKnots == 10);
      params1.MaxFacetEdgeLength = 3.0;
      Assert(params1.MaxFacetEdgeLength == 3.0);
      params1.SurfaceTolerance = 1.0;
      Assert(params1.SurfaceTolerance == 1.0);
      params1.UseTesselation = false;
      Assert(!params1.UseTesselation);
      params1.RecalculateSurfaceTolerance = true;
      Assert(params1.RecalculateSurfaceTolerance);
      // After the parameters are set on the module, the local copy is changed. The assertion on
      // the value read back checks that the module still reports true, the value it held when set.
      modeler.SetTriangulationParams(params1);
      params1.RecalculateSurfaceTolerance = false;
      params1 = modeler.GetTriangulationParams();
      Assert(params1.RecalculateSurfaceTolerance);
    }
    public void PDF_Import_Test()
    {
      // Attaches a PDF as an underlay: registers a PdfDefinition in the named objects dictionary,
      // then appends a PdfReference to current space.
      string sourceFileName = GetFileForRead("PDF_Import.pdf", "*.pdf");
      using (Database db = CreateDatabase(true, true))
      {
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(
            OpenMode.ForWrite);
          try
          {
            DBDictionary nod = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, 
              OpenMode.ForWrite);
            string dictName = UnderlayDefinition.GetDictionaryKey(typeof(PdfDefinition));
            // The underlay dictionary key may be absent in a new database, so it is created and
            // registered in the transaction before it is opened below.
            if (!nod.Contains(dictName))
            {
              using (DBDictionary newDict = new DBDictionary())
              {
                nod.SetAt(dictName, newDict);
                tr.AddNewlyCreatedDBObject(newDict, true);
              }
            }
            DBDictionary pdfDefDict = (DBDictionary)tr.GetObject(nod.GetAt(dictName), 
              OpenMode.ForWrite);
            ObjectId pdfDefId;
            using (PdfDefinition pdfDef = new PdfDefinition())
            {
              pdfDef.SourceFileName = sourceFileName;
              // SetAt returns the id under key "TEST", and the reference below takes that id. The
              // definition must therefore be stored before the reference is built.
              pdfDefId = pdfDefDict.SetAt("TEST", pdfDef);
              tr.AddNewlyCreatedDBObject(pdfDef, true);
            }
            using (PdfReference pdfRef = new PdfReference())
            {
              pdfRef.DefinitionId = pdfDefId;
              btr.AppendEntity(pdfRef);
              tr.AddNewlyCreatedDBObject(pdfRef, true);
            }
          }
          finally
          {
            // The block table record was opened with GetObject rather than tr.GetObject, so it is
            // disposed here even if the body throws.
            if (btr != null)
              btr.Dispose();
          }
          tr.Commit();
        }
        // The saved file is deleted right after writing, so nothing remains in the output
        // directory.
        db.SaveAs(TestAux.OutputDirectory + "PDF_Import_Test.dwg", Teigha.DatabaseServices.DwgVersion.Current);
        System.IO.File.Delete(TestAux.OutputDirectory + "PDF_Import_Test.dwg");
      }
    }
    public void DGN_Import_Test()
    {
      // Returns early and passes silently when the DGN underlay module cannot be loaded.
      if (TestAux.LoadDgnUnderlay() == null)
        return;
      string sourceFileName = GetFileForRead("odwriteex.dgn", "*.dgn");
      using (Database db = CreateDatabase(true, true))
      {
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(
            OpenMode.ForWrite);
          try
          {
            DBDictionary nod = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, 
              OpenMode.ForWrite);
            string dictName = UnderlayDefinition.GetDictionaryKey(typeof(DgnDefinition));
            if (!nod.Contains(dictName))
            {
              using (DBDictionary newDict = new DBDictionary())
              {
                nod.SetAt(dictName, newDict);
                tr.AddNewlyCreatedDBObject(newDict, true);
              }
            }
            DBDictionary dgnDefDict = (DBDictionary)tr.GetObject(nod.GetAt(dictName), 
              OpenMode.ForWrite);
            ObjectId dgnDefId;
            using (DgnDefinition dgnDef = new DgnDefinition())
            {
              dgnDef.SourceFileName = sourceFileName;
              // Selects the DGN model named "Model" from the source file.
              dgnDef.ItemName = "Model";
              dgnDefId = dgnDefDict.SetAt("Test", dgnDef);
              tr.AddNewlyCreatedDBObject(dgnDef, true);
            }

            using (DgnReference dgnRef = new DgnReference())
            {
              dgnRef.DefinitionId = dgnDefId;
              dgnRef.Position = new Point3d(0, 0, 0);
              // Applies a uniform scale of 0.0004 on all three axes to the reference placed at the
              // origin.
              dgnRef.ScaleFactors = new Scale3d(0.0004);
              btr.AppendEntity(dgnRef);
              tr.AddNewlyCreatedDBObject(dgnRef, true);
            }
          }
          finally
          {
            if (btr != null)
              btr.Dispose();
          }
          tr.Commit();
        }

        db.SaveAs(TestAux.OutputDirectory + "DGN_Import_Test.dwg", Teigha.DatabaseServices.DwgVersion.Current);
        System.IO.File.Delete(TestAux.OutputDirectory + "DGN_Import_Test.dwg");
      }
    }

    public void DeviceSnapshot_Test()
    {
      using (Database db = CreateDatabase(true, true))
      {
        // Makes db the working database before the graphics device and the context are built on
        // it.
        HostApplicationServices.WorkingDatabase = db;
        // Load DirectX module
        using (Teigha.GraphicsSystem.GsModule directXModule = TestAux.LoadDirectX())
        {
          if (directXModule == null)
          {
            // Asserts when the DirectX module is missing. The calls below still need a non-null
            // module.
            Assert(false, "Graphics module is not loaded");
          }

          using (Teigha.GraphicsSystem.Device device = directXModule.CreateBitmapDevice())
          {
            // ARGB with alpha 50 and RGB (15, 100, 15), applied both to the context palette and to
            // the device background.
            var background =
              System.Drawing.Color.FromArgb(50, 15, 100, 15); /// Create background color for snapshot manualy.
            using (
              Teigha.GraphicsInterface.ContextForDbDatabase dbContext =
                new Teigha.GraphicsInterface.ContextForDbDatabase(db))
            {
              // The palette background is set on the context before SetupActiveLayoutViews builds
              // the layout device from it.
              dbContext.PaletteBackground = background; /// Use background color for view device from the context.
              Teigha.GraphicsSystem.LayoutHelperDevice dev =
                Teigha.GraphicsSystem.LayoutHelperDevice.SetupActiveLayoutViews(device, dbContext);
              dev.SetLogicalPalette(Teigha.GraphicsSystem.Device.LightPalette);
              System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, 1000, 1000);
              // Sizes the device to 1000 by 1000 pixels before drawing, and the snapshot below
              // takes the 500 by 500 square at the top-left corner.
              dev.OnSize(rect);
              dev.BackgroundColor = background; /// Use background color for view device.
              using (Transaction t = db.TransactionManager.StartTransaction())
              {
                BlockTableRecord btr =
                  (BlockTableRecord)db.CurrentSpaceId.GetObject(Teigha.DatabaseServices.OpenMode.ForWrite);
                try
                {
                  Circle c = new Circle(new Point3d(0, 0, 0), new Vector3d(0, 0, 1), 5);
                  btr.AppendEntity(c);
                  t.AddNewlyCreatedDBObject(c, true);

                  Line l = new Line(new Point3d(0, 0, 0), new Point3d(100, 100, 0));
                  btr.AppendEntity(l);
                  t.AddNewlyCreatedDBObject(l, true);

                  Line l1 = new Line(new Point3d(0, 0, 0), new Point3d(-100, -100, 0));
                  btr.AppendEntity(l1);
                  t.AddNewlyCreatedDBObject(l1, true);

                  Line l2 = new Line(new Point3d(0, 0, 0), new Point3d(-100, 100, 0));
                  btr.AppendEntity(l2);
                  t.AddNewlyCreatedDBObject(l2, true);

                  Line l3 = new Line(new Point3d(0, 0, 0), new Point3d(100, -100, 0));
                  btr.AppendEntity(l3);
                  t.AddNewlyCreatedDBObject(l3, true);

                  // A vertical line at x = 10 running from y = -2000 to 2000.
                  Line l4 = new Line(new Point3d(10, -2000, 0), new Point3d(10, 2000, 0));
                  btr.AppendEntity(l4);
                  t.AddNewlyCreatedDBObject(l4, true);
                }
                finally
                {
                  if (btr != null)
                    btr.Dispose();
                }
                t.Commit();
              }
              // The entities were added and committed after the views were set up, so Update runs
              // after the commit to draw them.
              dev.Update();
              var rect1 = device.GetSizeRect(); /// Get size of device.
              var res1 = device.GetSnapshot(new System.Drawing.Rectangle(new System.Drawing.Point(0, 0),
                new System.Drawing.Size(500, 500))); /// Get snapshot of device for current size.
              // dev is not in a using block, so it is disposed here, inside the context's using
              // block.
              dev.Dispose();
            }
          }
        }
      }
    }
    public void CanonicalName_Test()
    {
      string fileName = GetFileForRead("testFile.dxf", "*.dxf");
      using (Database db = CreateDatabase(false, true))
      {
        // Loads the DXF file into a database created with false as its first argument, through
        // ReadDwgFile.
        db.ReadDwgFile(fileName, System.IO.FileShare.Read, false, "");
        using (Transaction t = db.TransactionManager.StartTransaction())
        {
          // The block table record is only read for its LayoutId, while the layout is opened for
          // write because the validator changes it.
          BlockTableRecord btr = 
            (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForRead);
          try
          {
            using (Layout lay = 
              (Layout)btr.LayoutId.GetObject(OpenMode.ForWrite))
            {
              PlotSettingsValidator psv = 
                PlotSettingsValidator.Current;
              // Refreshes the validator's lists for this layout before any media name is read or
              // set.
              psv.RefreshLists(lay);
              string s0 = lay.CanonicalMediaName;
              try
              {
                // Setting "A4" is expected to throw eInvalidInput, per the log line. The exception
                // is logged, not rethrown.
                psv.SetCanonicalMediaName(lay, "A4");
              }
              catch (Teigha.Runtime.Exception ex)
              {
                WriteToLog(ex.Message);
                WriteToLog("in the row above we expect eInvalidInput");
              }
              // Sets the media name to the one the layout currently reports.
              psv.SetCanonicalMediaName(lay, lay.CanonicalMediaName);
            }
          }
          finally
          {
            if (btr != null)
              btr.Dispose();
          }
          t.Commit();
        }
      }
    }
  }
}
