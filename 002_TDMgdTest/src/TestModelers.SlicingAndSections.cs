/*
 * Exercises modeler operations on drawing entities: extracting a subentity, slicing surfaces by a
 * surface or a plane, sectioning solids and surfaces, and importing and exporting ACIS SAT data.
 * Each test opens or creates a database, starts a transaction, finds entities by fixed handle with
 * TryGetObjectId, runs the modeler call, adds any new entities to the current space through
 * AppendEntity and AddNewlyCreatedDBObject, commits, and writes the drawing with SaveAs. Most
 * results are then displaced so they sit beside their source geometry instead of on top of it.
 * AcisIn and Section_CreateSectionObjects are helpers that run in their own transactions, nested
 * inside the caller's open one. Steps that need the modeler run only when TestAux.CheckSpaModeler
 * returns true.
 */
using System;
using Teigha.Runtime;
using Teigha.GraphicsInterface;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using Surface = Teigha.DatabaseServices.Surface;

using UI = System.Windows;

namespace TD_MgdTest
{
  /// <summary>
  /// Test for AcDbModeler.tx.
  /// </summary>
  partial class TestModelers : TestCore
  {
    /// <summary>
    /// Reads TestRegion.dwg, takes edge subentity 1 of the region at a fixed handle, checks its
    /// extents against fixed values, and adds the extracted edge to the current space as a new
    /// entity.
    /// </summary>
    private void GetSubentity_10879_Test()
    {
      const long handle = 98;
      bool exFlag = false;
      ObjectId entId = new ObjectId();
      using (Database database = CreateDatabase(exFlag, exFlag))
      {
        string strFileName = GetFileForRead("TestRegion.dwg", "*.dwg");
        database.ReadDwgFile(strFileName, Teigha.DatabaseServices.FileOpenMode.OpenForReadAndReadShare, 
          exFlag, "");
        using (Transaction transaction = database.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord btr = transaction.GetObject(database.CurrentSpaceId, 
            OpenMode.ForWrite, exFlag) as BlockTableRecord)
          {
            // If the handle does not resolve, nothing is extracted, but the transaction is still
            // committed and the file is still saved.
            if (database.TryGetObjectId(new Handle(handle), out entId))
            {
              using(Region ent = transaction.GetObject(entId, OpenMode.ForWrite) as Region)
              {
                // The subentity id pairs the Edge type with index 1, and the path holds only the
                // region's own id, so the edge is looked up directly on the region.
                SubentityId subId = new SubentityId(SubentityType.Edge, new IntPtr(1));
                FullSubentityPath entsubpath = new FullSubentityPath(new ObjectId[] { ent.Id }, subId);
                Entity editEntity = ent.GetSubentity(entsubpath);
                WriteLine("Type = {0}", editEntity.GetType().ToString());
                Extents3d extents = editEntity.GeometricExtents;
                WriteLine("MinPoint = {0}", extents.MinPoint);
                // These extents are read before the displacement below, so they describe the edge
                // where it lies in the region. Min (100,89,99) and max (100,91,101) give zero
                // width in X, so the edge lies in the plane X=100 and spans 2 units in both Y and
                // Z.
                Assert(extents.MinPoint.X == 100);
                Assert(extents.MinPoint.Y == 89);
                Assert(extents.MinPoint.Z == 99);
                WriteLine("MaxPoint = {0}", extents.MaxPoint);
                Assert(extents.MaxPoint.X == 100);
                Assert(extents.MaxPoint.Y == 91);
                Assert(extents.MaxPoint.Z == 101);
                if (editEntity.IsPlanar)
                {
                  Plane plane = editEntity.GetPlane();
                  WriteLine("PointOnPlane = {0}", plane.PointOnPlane);
                  WriteLine("Normal = {0}", plane.Normal);
                }
                // GetSubentity returns an entity that is not in the database yet, so it must be
                // appended and registered with the transaction before it is moved and committed.
                btr.AppendEntity(editEntity);
                transaction.AddNewlyCreatedDBObject(editEntity, true);
                // Moves the copy from X=100 to X=110 so the saved drawing shows it next to the
                // original region.
                editEntity.TransformBy(Matrix3d.Displacement(new Vector3d(10, 0, 0)));
              }
            }
          }
          transaction.Commit();
        }
        SaveAs(database, string.Format(@"GetSubentity_10879_"));
      }
    }
    /// <summary>
    /// Imports a SAT file and returns the number of objects it produced, which callers expect to be
    /// 1. Only a Surface result comes back through pSurf; any other object type is disposed and
    /// pSurf stays null. The surface is not added to the database here, so the caller must append
    /// it and register it with its own transaction.
    /// </summary>
    private int AcisIn(Database pDb, string fileForAcisIn, out Surface pSurf)
    {
      int objCount = 0;
      pSurf = null;
      // A path of 10 or fewer characters skips the import entirely, returning 0 with pSurf null.
      if (fileForAcisIn.Length > 10)
      {
        using (Transaction pTrans = pDb.TransactionManager.StartTransaction())
        {
          using (BlockTable pBlockTable = 
            (pTrans.GetObject(pDb.BlockTableId, OpenMode.ForRead, false) as BlockTable))
          {
            using (BlockTableRecord pBTRMspace = (pTrans.GetObject(pBlockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false) as BlockTableRecord))
            {
              // Body.AcisIn builds objects from the file in memory, and this method owns them
              // until it hands the surface to the caller.
              DBObjectCollection dbObjColl = Body.AcisIn(fileForAcisIn);
              Assert(dbObjColl.Count == 1);
              foreach (DBObject dbObj in dbObjColl)
              {
                objCount++;
                // For region700.sat the count is still 1, but the object is not a Surface, so it
                // is disposed. That is why the caller asserts regObj3 is null.
                if (dbObj is Surface)
                  pSurf = (Surface)dbObj;
                else
                  dbObj.Dispose();
              }
              dbObjColl.Dispose();
            }
          }
          pTrans.Commit();
        }
      }
      return objCount;
    }

    /// <summary>
    /// In Surfaces.dwg, two surfaces found by handle are each sliced by another surface, and the
    /// first is also sliced by a plane; every resulting half is added with its own colour and
    /// offset. The second part imports spheres from SAT files into Surface.dwg and slices them by a
    /// surface and by a plane. It checks that only the negative half comes back.
    /// </summary>
    private void SliceByPlane_Test()
    {
      string file = GetFileForRead("Surfaces.dwg", "*.dwg");
      BlockTableRecord curSpace;
      ObjectId surfId = new ObjectId();
      using (Database database = CreateDatabase(false, false))
      {
        database.ReadDwgFile(file, Teigha.DatabaseServices.FileOpenMode.OpenForReadAndWriteNoShare, 
          false, "");
        using (Transaction transaction = database.TransactionManager.StartTransaction())
        {
          curSpace = database.CurrentSpaceId.GetObject(OpenMode.ForWrite) as BlockTableRecord;
          try
          {
            // surfId is reused for each lookup, so every handle is resolved just before its object
            // is opened.
            if (database.TryGetObjectId(new Handle(0x23B), out surfId))
            {
              Surface surface = (Surface)transaction.GetObject(surfId, OpenMode.ForWrite);
              if (database.TryGetObjectId(new Handle(0x239), out surfId))
              {
                Surface cutSurface = (Surface)transaction.GetObject(surfId, OpenMode.ForWrite);
                // Both surfaces are opened for write before the modeler check, so without the
                // modeler they are opened but left unchanged.
                if (TestAux.CheckSpaModeler())
                {
                  // The test needs both halves here; either null fails the asserts before anything
                  // is appended.
                  SurfaceSliceResults slicePlaneRes = surface.SliceBySurface(cutSurface);
                  Assert(slicePlaneRes.NewSurface != null);
                  Assert(slicePlaneRes.NegativeHalfSurface != null);
                  Vector3d updShift = new Vector3d(10, 20, 0);

                  // Each half is appended before it is modified, because ColorIndex and
                  // TransformBy are set on entities that are already registered with the
                  // transaction.
                  ObjectId resId = curSpace.AppendEntity(slicePlaneRes.NewSurface);
                  transaction.AddNewlyCreatedDBObject(slicePlaneRes.NewSurface, true);
                  slicePlaneRes.NewSurface.ColorIndex = 3;
                  WriteLine("Handle positive part = {0}", resId.Handle);
                  WriteLine("Perimeter = {0}", slicePlaneRes.NewSurface.Perimeter);
                  // Shifts the positive half by (10,20,0). The negative half gets the same shift
                  // below, so the two halves keep their relative position while moving clear of
                  // the source surface.
                  slicePlaneRes.NewSurface.TransformBy(Matrix3d.Displacement(updShift));
                  resId = curSpace.AppendEntity(slicePlaneRes.NegativeHalfSurface);
                  transaction.AddNewlyCreatedDBObject(slicePlaneRes.NegativeHalfSurface, true);
                  slicePlaneRes.NegativeHalfSurface.ColorIndex = 4;
                  WriteLine("Handle negative part = {0}", resId.Handle);
                  WriteLine("Perimeter = {0}", slicePlaneRes.NegativeHalfSurface.Perimeter);
                  slicePlaneRes.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(updShift));

                  // Extents are read after the displacement, so the printed values already include
                  // the (10,20,0) shift.
                  Extents3d extPosPart = slicePlaneRes.NewSurface.GeometricExtents;
                  Extents3d extNegPart = slicePlaneRes.NegativeHalfSurface.GeometricExtents;
                  WriteLine("extPosPart = {0}", extPosPart.ToString());
                  WriteLine("extNegPart = {0}", extNegPart.ToString());

                  // The cutting plane passes through (2021,1898,0) with normal along Y, so it is
                  // the plane y=1898. Both halves are then shifted by (300,400,0) so they do not
                  // overlap the results of the surface slice.
                  Plane plane = new Plane(new Point3d(2021, 1898, 0), Vector3d.YAxis);
                  SurfaceSliceResults slicePlaneRes1 = surface.SliceByPlane(plane);
                  Vector3d updShift1 = new Vector3d(300, 400, 0);

                  resId = curSpace.AppendEntity(slicePlaneRes1.NewSurface);
                  transaction.AddNewlyCreatedDBObject(slicePlaneRes1.NewSurface, true);
                  slicePlaneRes1.NewSurface.ColorIndex = 7;
                  WriteLine("Handle positive part = {0}", resId.Handle);
                  WriteLine("Perimeter = {0}", slicePlaneRes1.NewSurface.Perimeter);
                  slicePlaneRes1.NewSurface.TransformBy(Matrix3d.Displacement(updShift1));
                  resId = curSpace.AppendEntity(slicePlaneRes1.NegativeHalfSurface);
                  transaction.AddNewlyCreatedDBObject(slicePlaneRes1.NegativeHalfSurface, true);
                  slicePlaneRes1.NegativeHalfSurface.ColorIndex = 8;
                  WriteLine("Handle negative part = {0}", resId.Handle);
                  WriteLine("Perimeter = {0}", slicePlaneRes1.NegativeHalfSurface.Perimeter);
                  slicePlaneRes1.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(updShift1));

                  Extents3d extPosPart1 = slicePlaneRes1.NewSurface.GeometricExtents;
                  Extents3d extNegPart1 = slicePlaneRes1.NegativeHalfSurface.GeometricExtents;
                  WriteLine("extPosPart = {0}", extPosPart1.ToString());
                  WriteLine("extNegPart = {0}", extNegPart1.ToString());
                }
              }
            }
            // Same sequence as above for a second pair of surfaces, with the halves shifted by
            // (1000,20,0) instead.
            if (database.TryGetObjectId(new Handle(0x296), out surfId))
            {
              Surface surface = (Surface)transaction.GetObject(surfId, OpenMode.ForWrite);
              if (database.TryGetObjectId(new Handle(0x2A6), out surfId))
              {
                Surface cutSurface = (Surface)transaction.GetObject(surfId, OpenMode.ForWrite);
                if (TestAux.CheckSpaModeler())
                {
                  SurfaceSliceResults slicePlaneRes = surface.SliceBySurface(cutSurface);
                  Assert(slicePlaneRes.NewSurface != null);
                  Assert(slicePlaneRes.NegativeHalfSurface != null);
                  Vector3d updShift = new Vector3d(1000, 20, 0);

                  ObjectId resId = curSpace.AppendEntity(slicePlaneRes.NewSurface);
                  transaction.AddNewlyCreatedDBObject(slicePlaneRes.NewSurface, true);
                  slicePlaneRes.NewSurface.ColorIndex = 3;
                  WriteLine("Handle positive part = {0}", resId.Handle);
                  WriteLine("Perimeter = {0}", slicePlaneRes.NewSurface.Perimeter);
                  slicePlaneRes.NewSurface.TransformBy(Matrix3d.Displacement(updShift));
                  resId = curSpace.AppendEntity(slicePlaneRes.NegativeHalfSurface);
                  transaction.AddNewlyCreatedDBObject(slicePlaneRes.NegativeHalfSurface, true);
                  slicePlaneRes.NegativeHalfSurface.ColorIndex = 4;
                  WriteLine("Handle negative part = {0}", resId.Handle);
                  WriteLine("Perimeter = {0}", slicePlaneRes.NegativeHalfSurface.Perimeter);
                  slicePlaneRes.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(updShift));

                  Extents3d extPosPart = slicePlaneRes.NewSurface.GeometricExtents;
                  Extents3d extNegPart = slicePlaneRes.NegativeHalfSurface.GeometricExtents;
                  WriteLine("extPosPart = {0}", extPosPart.ToString());
                  WriteLine("extNegPart = {0}", extNegPart.ToString());
                }
              }
            }
          }
          finally
          {
            // curSpace was opened without a using block, so it is disposed here before the commit,
            // even if a cast or assert in the try block throws.
            if (curSpace != null)
              curSpace.Dispose();
          }
          transaction.Commit();
        }
        SaveAs(database, string.Format(@"SliceByPlane_"));
      }

      // The whole second part is skipped without the modeler, because every step in it, starting
      // with the SAT import, needs the modeler.
      if (TestAux.CheckSpaModeler())
      {
        file = GetFileForRead("Surface.dwg", "*.dwg");
        using (Database database = CreateDatabase(false, false))
        {
          database.ReadDwgFile(file, Teigha.DatabaseServices.FileOpenMode.OpenForReadAndWriteNoShare, 
            false, "");
          using (Transaction transaction = database.TransactionManager.StartTransaction())
          {
            using (BlockTableRecord curSpace1 = database.CurrentSpaceId.GetObject(OpenMode.ForWrite) as BlockTableRecord)
            {
              Surface sphObj1;
              Surface sphObj2;
              Surface regObj3;
              // Each imported surface is appended to the current space at once, so it is owned by
              // the database before it is sliced.
              Assert(1 == AcisIn(database, GetFileForRead("sphere700.sat", "*.sat"), out sphObj1));
              Assert(sphObj1 != null);
              curSpace1.AppendEntity(sphObj1);
              transaction.AddNewlyCreatedDBObject(sphObj1, true);
              Assert(1 == AcisIn(database, GetFileForRead("sphere20800.sat", "*.sat"), out sphObj2));
              Assert(sphObj2 != null);
              curSpace1.AppendEntity(sphObj2);
              transaction.AddNewlyCreatedDBObject(sphObj2, true);
              Assert(1 == AcisIn(database, GetFileForRead("region700.sat", "*.sat"), out regObj3));
              Assert(regObj3 == null);
              // The slices below all use the surface at this handle as the cutter, or planes
              // through the origin. If the handle is missing, only the imports are kept and saved.
              if (database.TryGetObjectId(new Handle(0x242), out surfId))
              {
                Surface cutSurface = (Surface)transaction.GetObject(surfId, OpenMode.ForWrite);
                SurfaceSliceResults slicePlaneRes = sphObj1.SliceBySurface(cutSurface);
                // Here the slice must return no positive part and a non-null negative half; the
                // test fails on any other outcome.
                Assert(slicePlaneRes.NewSurface == null);
                Assert(slicePlaneRes.NegativeHalfSurface != null);
                curSpace1.AppendEntity(slicePlaneRes.NegativeHalfSurface);
                transaction.AddNewlyCreatedDBObject(slicePlaneRes.NegativeHalfSurface, true);
                slicePlaneRes.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(new Vector3d(30, 0, 0)));
                slicePlaneRes.NegativeHalfSurface.ColorIndex = 4;
                WriteLine("Perimeter = {0}", slicePlaneRes.NegativeHalfSurface.Perimeter);

                Surface cutSurface1 = (Surface)transaction.GetObject(surfId, OpenMode.ForWrite);
                SurfaceSliceResults slicePlaneRes1 = sphObj2.SliceBySurface(cutSurface1);
                Assert(slicePlaneRes1.NewSurface == null);
                Assert(slicePlaneRes1.NegativeHalfSurface != null);
                curSpace1.AppendEntity(slicePlaneRes1.NegativeHalfSurface);
                transaction.AddNewlyCreatedDBObject(slicePlaneRes1.NegativeHalfSurface, true);
                // The larger sphere's result is shifted 50 along X, against 30 for the smaller
                // one, so the two results do not coincide in the saved drawing.
                slicePlaneRes1.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(new Vector3d(50, 0, 0)));
                slicePlaneRes1.NegativeHalfSurface.ColorIndex = 5;
                WriteLine("Perimeter = {0}", slicePlaneRes1.NegativeHalfSurface.Perimeter);

                // Fresh copies of both spheres are imported and appended, so the plane slices
                // below work on these new objects and not on the ones already sliced by the
                // surface.
                Assert(1 == AcisIn(database, GetFileForRead("sphere700.sat", "*.sat"), out sphObj1));
                Assert(sphObj1 != null);
                curSpace1.AppendEntity(sphObj1);
                transaction.AddNewlyCreatedDBObject(sphObj1, true);
                Assert(1 == AcisIn(database, GetFileForRead("sphere20800.sat", "*.sat"), out sphObj2));
                Assert(sphObj2 != null);
                curSpace1.AppendEntity(sphObj2);
                transaction.AddNewlyCreatedDBObject(sphObj2, true);
                // The plane spans the X and Y axes through the origin, so it is the plane z=0.
                // Again only the negative half is expected.
                Plane plane = new Plane(new Point3d(0, 0, 0), new Vector3d(1, 0, 0), new Vector3d(0, 1, 0));
                Surface cutSurface2 = (Surface)transaction.GetObject(surfId, OpenMode.ForWrite);
                SurfaceSliceResults slicePlaneRes2 = sphObj1.SliceByPlane(plane);
                Assert(slicePlaneRes2.NewSurface == null);
                Assert(slicePlaneRes2.NegativeHalfSurface != null);
                curSpace1.AppendEntity(slicePlaneRes2.NegativeHalfSurface);
                transaction.AddNewlyCreatedDBObject(slicePlaneRes2.NegativeHalfSurface, true);
                // The extra 20 in Y separates the plane-slice results from the surface-slice
                // results, which were shifted along X only.
                slicePlaneRes2.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(new Vector3d(30, 20, 0)));
                slicePlaneRes2.NegativeHalfSurface.ColorIndex = 1;
                WriteLine("Perimeter = {0}", slicePlaneRes2.NegativeHalfSurface.Perimeter);
                Plane plane1 = new Plane(new Point3d(0, 0, 0), new Vector3d(1, 0, 0), new Vector3d(0, 1, 0));
                Surface cutSurface3 = (Surface)transaction.GetObject(surfId, OpenMode.ForWrite);
                SurfaceSliceResults slicePlaneRes3 = sphObj2.SliceByPlane(plane1);
                Assert(slicePlaneRes3.NewSurface == null);
                Assert(slicePlaneRes3.NegativeHalfSurface != null);
                curSpace1.AppendEntity(slicePlaneRes3.NegativeHalfSurface);
                transaction.AddNewlyCreatedDBObject(slicePlaneRes3.NegativeHalfSurface, true);
                slicePlaneRes3.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(new Vector3d(50, 20, 0)));
                slicePlaneRes3.NegativeHalfSurface.ColorIndex = 2;
                WriteLine("Perimeter = {0}", slicePlaneRes3.NegativeHalfSurface.Perimeter);
              }
            }
            transaction.Commit();
          }
          SaveAs(database, string.Format(@"Slice_6599_"));
        }
      }
    }
    /// <summary>
    /// Builds a 5×5×5 box solid in a new database, cuts it with a plane through the origin, and
    /// adds the resulting cross-section region beside it.
    /// </summary>
    private void Solid3d_GetSection_test()
    {
      if (TestAux.CheckSpaModeler())
      {
        using (Database database = CreateDatabase(true, true))
        {
          using (Transaction transaction = database.TransactionManager.StartTransaction())
          {
            // Opened without a using block and released in the finally below, so the block record
            // is disposed even if a modeler call throws.
            BlockTableRecord curSpace = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite);
            try
            {
              using (Solid3d solid = new Solid3d())
              {
                curSpace.AppendEntity(solid);
                transaction.AddNewlyCreatedDBObject(solid, true);
                // The solid is appended and registered first and given its box geometry
                // afterwards, so the box is built on an entity the transaction already owns.
                solid.CreateBox(5, 5, 5);
                // The normal (0,1,1) tilts the plane 45 degrees between the Y and Z axes, so the
                // section cuts diagonally through the box.
                Plane plane = new Plane(new Point3d(0, 0, 0), new Vector3d(0, 1, 1));

                // GetSection returns a new region that is not in the database, so it is appended
                // and registered before it is moved.
                Region region = solid.GetSection(plane);
                curSpace.AppendEntity(region);
                transaction.AddNewlyCreatedDBObject(region, true);
                // Moves the section 10 units along X, clear of the box.
                region.TransformBy(Matrix3d.Displacement(new Vector3d(10, 0, 0)));
              }
            }
            finally
            {
              if (curSpace != null)
                curSpace.Dispose();
            }
            transaction.Commit();
          }
          SaveAs(database, @"Solid3d_GetSection_");
        }
      }
    }
    /// <summary>
    /// Opens the surface at hSurf, creates section entities by cutting it with pl, and adds each
    /// one to the current space shifted by vecMove. A handle that does not resolve, a missing
    /// modeler, or a null result leaves the drawing unchanged, but the transaction still commits.
    /// Each call uses its own transaction, so it can run while the caller's transaction is open.
    /// </summary>
    private void Section_CreateSectionObjects(Database database, Handle hSurf, Plane pl, Vector3d vecMove)
    {
      ObjectId surfId = new ObjectId();
      using (Transaction transaction = database.TransactionManager.StartTransaction())
      {
        using (BlockTableRecord curSpace = database.CurrentSpaceId.GetObject(OpenMode.ForWrite) as BlockTableRecord)
        {
          if (database.TryGetObjectId(hSurf, out surfId))
          {
            Surface surface = (Surface)transaction.GetObject(surfId, OpenMode.ForWrite);
            if (TestAux.CheckSpaModeler())
            {
              Entity[] res = surface.CreateSectionObjects(pl);
              // A null array means there are no section objects to add; an empty array just skips
              // the loop.
              if (res != null)
              {
                foreach (Entity ent in res)
                {
                  curSpace.AppendEntity(ent);
                  transaction.AddNewlyCreatedDBObject(ent, true);
                  // Each entity is registered before it is moved, so the displacement is saved
                  // with it.
                  ent.TransformBy(Matrix3d.Displacement(vecMove));
                }
              }
            }
          }
        }
        transaction.Commit();
      }
    }
    /// <summary>
    /// Reads Surfaces.dwg and sections seven surfaces, found by handle, with horizontal and
    /// vertical planes, then saves in AC1024 format. Every section entity is moved 100 units along
    /// Y, away from its surface.
    /// </summary>
    private void Surface_CreateSectionObjects_10780_Test()
    {
      string file;
      file = GetFileForRead("Surfaces.dwg", "*.dwg");
      using (Database database = CreateDatabase(false, false))
      {
        database.ReadDwgFile(file, Teigha.DatabaseServices.FileOpenMode.OpenForReadAndWriteNoShare, 
          false, "");
        using (Transaction transaction = database.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord curSpace = transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord)
          {
            Vector3d vecShift = new Vector3d(0, 100, 0);
            // The first surface is cut at z=3 (plane through (1,1,3) with a Z normal). The second
            // is cut by the plane x=0 (through the origin with an X normal).
            Section_CreateSectionObjects(database, new Handle(0x23B),
              new Plane(new Point3d(1, 1, 3), Vector3d.ZAxis), vecShift);
            Section_CreateSectionObjects(database, new Handle(0x241),
              new Plane(Point3d.Origin, Vector3d.XAxis), vecShift);
            // One plane, z=0, is shared by the next three surfaces. It is then replaced with z=0.1
            // for the last two.
            Plane plane = new Plane(new Point3d(1, 1, 0), Vector3d.ZAxis);
            Section_CreateSectionObjects(database, new Handle(0x23F), plane, vecShift);
            Section_CreateSectionObjects(database, new Handle(0x263), plane, vecShift);
            Section_CreateSectionObjects(database, new Handle(0x38B), plane, vecShift);
            plane = new Plane(new Point3d(1, 1, 0.1), Vector3d.ZAxis);
            Section_CreateSectionObjects(database, new Handle(0x38C), plane, vecShift);
            Section_CreateSectionObjects(database, new Handle(0x398), plane, vecShift);
          }
          transaction.Commit();
        }
        // The file is written in AC1024 format instead of SaveAs's default.
        SaveAs(database, string.Format(@"Surface_CreateSectionObjects_10780_"), 
          DwgVersion.AC1024);
      }
    }
    /// <summary>
    /// Reads example.dwg and exports one region at a fixed handle to SAT twice: first with the
    /// database measurement set to English, then to Metric. This gives two files whose output can
    /// be compared for the effect of that setting.
    /// </summary>
    private void AcisOut_mesDepend_Test()
    {
      const long handle = 29896;
      bool exFlag = false;
      ObjectId entId = new ObjectId();
      using (Database database = CreateDatabase(exFlag, exFlag))
      {
        string strFileName = GetFileForRead("example.dwg", "*.dwg");
        database.ReadDwgFile(strFileName, Teigha.DatabaseServices.FileOpenMode.OpenForReadAndReadShare, 
          exFlag, "");
        using (Transaction transaction = database.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord btr = transaction.GetObject(database.CurrentSpaceId,
            OpenMode.ForWrite, exFlag) as BlockTableRecord)
          {
            // The export runs only when the handle resolves and the modeler is available.
            // Otherwise the transaction commits with nothing written.
            if (database.TryGetObjectId(new Handle(handle), out entId) && TestAux.CheckSpaModeler())
            {
              using (Region ent = transaction.GetObject(entId, OpenMode.ForWrite) as Region)
              {
                // Measurement is set before each export, and the assert checks that the value was
                // kept, since the two exports differ only in this database setting.
                database.Measurement = MeasurementValue.English;
                string fileForAcisEnglishOut = TestAux.OutputDirectory + @"\Region_English_TEIGHA.sat";
                Assert(database.Measurement == MeasurementValue.English);
                DBObjectCollection dbObjColle = new DBObjectCollection();
                // The same one-element collection is passed to both exports, so any difference
                // between the two SAT files comes from the Measurement value alone.
                dbObjColle.Add(ent);
                Body.AcisOut(fileForAcisEnglishOut, dbObjColle);
                database.Measurement = MeasurementValue.Metric;
                string fileForAcisMetricOut = TestAux.OutputDirectory + @"\Region_Metric_TEIGHA.sat";
                Assert(MeasurementValue.Metric == database.Measurement);
                Body.AcisOut(fileForAcisMetricOut, dbObjColle);
              }
            }
          }
          transaction.Commit();
        }
        SaveAs(database, string.Format(@"GetSubentity_10879_"));
      }
    }
  }
}
