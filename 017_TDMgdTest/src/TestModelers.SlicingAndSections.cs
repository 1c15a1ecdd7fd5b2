/*
 * Runs solid-modeler operations on drawing entities and checks or logs the results: face subentity
 * extraction, slicing surfaces by other surfaces and by planes, sectioning a solid and surfaces
 * with planes, and writing a region to SAT files. Most tests follow the same path: create a
 * database, read a drawing, start a transaction, open the current space for write, look up
 * entities by fixed handles with TryGetObjectId, run the operation, and append each result to the
 * current space. Results are moved by a displacement after they are added, so they sit apart from
 * their sources. The tests then commit and save the drawing. Most modeler calls run only when
 * TestAux.CheckSpaModeler() returns true. AcisIn turns a SAT file into a Surface that the caller
 * must append, and Section_CreateSectionObjects runs its own transaction per call.
 */
using System;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace TD_MgdTest
{
    partial class TestModelers : TestCore
    {
        /// <summary>
        /// Extracts face 1 of the region with handle 98 as a separate entity, checks its extents
        /// exactly, and appends a copy shifted along X.
        /// </summary>
        void GetSubentity_10879_Test()
        {
            using (Database database = CreateDatabase(false, false))
            {
                string fileToOpen = GetFileForRead("TestRegion.dwg", "*.dwg");
                database.ReadDwgFile(fileToOpen, FileOpenMode.OpenForReadAndAllShare, false, "");

                using (Transaction tr = database.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord ms = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        ObjectId regionId;
                        // If handle 98 is missing from the drawing, no assertion runs, yet the
                        // transaction still commits and the drawing is saved, so the test passes
                        // silently.
                        if (database.TryGetObjectId(new Handle(98), out regionId))
                        {
                            using (Region region = (Region)tr.GetObject(regionId, OpenMode.ForWrite))
                            {
                                // The subentity is addressed by type Face and index 1, and the
                                // path holds a single-element id array because the region is a
                                // top-level entity in the current space.
                                SubentityId subId = new SubentityId(SubentityType.Face, (IntPtr)1);
                                FullSubentityPath path = new FullSubentityPath(new ObjectId[1] { region.Id }, subId);
                                // The returned entity is new and not yet database-resident; it is
                                // appended below, after which the transaction owns it.
                                Entity subEntity = region.GetSubentity(path);

                                WriteLine("Type = {0}", subEntity.GetType().ToString());
                                Extents3d ext = subEntity.GeometricExtents;

                                WriteLine("MinPoint = {0}", ext.MinPoint);
                                // The expected extents run from (100, 89, 99) to (100, 91, 101),
                                // so the face has zero width in X: it lies in the plane x = 100
                                // and spans 2 by 2 in Y and Z. The asserts compare doubles with
                                // ==, so any rounding in the extents fails them.
                                Assert(ext.MinPoint.X == 100.0);
                                Assert(ext.MinPoint.Y == 89.0);
                                Assert(ext.MinPoint.Z == 99.0);
                                WriteLine("MaxPoint = {0}", ext.MaxPoint);
                                Assert(ext.MaxPoint.X == 100.0);
                                Assert(ext.MaxPoint.Y == 91.0);
                                Assert(ext.MaxPoint.Z == 101.0);

                                // GetPlane is only requested for planar entities; for the face
                                // above, the point and normal are logged but not asserted.
                                if(subEntity.IsPlanar)
                                {
                                    Plane subPlane = subEntity.GetPlane();
                                    WriteLine("PointOnPlane = {0}", subPlane.PointOnPlane);
                                    WriteLine("Normal = {0}", subPlane.Normal);
                                }

                                // The entity is appended and registered with the transaction
                                // before it is transformed. After the move of 10 along X, the copy
                                // spans x = 110 instead of overlapping the source face at x = 100.
                                ms.AppendEntity(subEntity);
                                tr.AddNewlyCreatedDBObject(subEntity, true);
                                subEntity.TransformBy(Matrix3d.Displacement(new Vector3d(10, 0, 0)));
                            }
                        }
                    }
                    tr.Commit();
                }
                // String.Format with no arguments returns the text unchanged; SaveAs receives only
                // a name prefix.
                SaveAs(database, String.Format("GetSubentity_10879_"));
            }
        }

        /// <summary>
        /// Reads a SAT file and returns how many objects it produced. Through pSurf it hands back
        /// the last Surface found, or null if there is none. Non-surface objects are disposed here.
        /// The surface is not appended, so the caller must append it and register it with a
        /// transaction.
        /// </summary>
        int AcisIn(Database pDb,
                    string fileForAcisIn,
                    out Surface pSurf)
        {
            int i = 0;
            pSurf = null;
            // Paths of 10 characters or fewer skip the import entirely, so the method returns 0
            // and pSurf stays null.
            if (fileForAcisIn.Length > 10) // looks like a real file name
            {
                // The transaction opens the block table and model space but adds nothing to them;
                // it only brackets the SAT import.
                using (Transaction txBlkTbRec = pDb.TransactionManager.StartTransaction())
                {
                    using (BlockTable blTbl = (BlockTable)txBlkTbRec.GetObject(pDb.BlockTableId, OpenMode.ForRead))
                    {
                        using (BlockTableRecord ms = (BlockTableRecord)txBlkTbRec.GetObject(blTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite))
                        {
                            DBObjectCollection objs = Body.AcisIn(fileForAcisIn);
                            // The tests rely on each SAT file yielding exactly one object, which
                            // is why callers compare the return value with 1.
                            Assert(objs.Count == 1);
                            foreach (DBObject obj in objs)
                            {
                                // The counter includes every object, surface or not, so a file
                                // whose single object is not a surface still returns 1 with pSurf
                                // null.
                                i++;
                                if (obj is Surface)
                                {
                                    pSurf = (Surface)obj;
                                    // Skipping Dispose keeps the surface alive for the caller,
                                    // which takes ownership of it.
                                    continue;
                                }
                                obj.Dispose();
                            }
                            objs.Dispose();
                        }
                    }
                    txBlkTbRec.Commit();
                }
            }
            return i;
        }

        /// <summary>
        /// Runs in two phases. The first slices surfaces in Surfaces.dwg by other surfaces and by a
        /// plane, and saves the result as SliceByPlane_. The second, which runs only when the Spa
        /// modeler is available, imports spheres from SAT files, slices them in Surface.dwg, and
        /// saves the result as Slice_6599_.
        /// </summary>
        void SliceByPlane_Test()
        {
            String fileToOpen = GetFileForRead("Surfaces.dwg", "*.dwg");
            using (Database database = CreateDatabase(false, false))
            {
                database.ReadDwgFile(fileToOpen, FileOpenMode.OpenForReadAndWriteNoShare, false, "");

                using (Transaction tr = database.TransactionManager.StartTransaction())
                {
                    // Model space is opened through the top transaction and disposed in the
                    // finally block, so it is released even if a slice throws.
                    BlockTableRecord ms = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                    try
                    {
                        // Slice by Surface

                        ObjectId id;
                        // The single id variable is reused for each lookup. pSurf1 is opened
                        // before the next TryGetObjectId overwrites id, so reuse is harmless.
                        if (database.TryGetObjectId(new Handle(571), out id))
                        {
                            Surface pSurf1 = (Surface)tr.GetObject(id, OpenMode.ForWrite);

                            if (database.TryGetObjectId(new Handle(569), out id))
                            {
                                Surface pSurf2 = (Surface)tr.GetObject(id, OpenMode.ForWrite);

                                if (TestAux.CheckSpaModeler())
                                {
                                    // Surface 571 is cut by surface 569. The test requires both a
                                    // positive part (NewSurface) and a negative part
                                    // (NegativeHalfSurface).
                                    SurfaceSliceResults result = pSurf1.SliceBySurface(pSurf2);
                                    Assert(result.NewSurface != null);
                                    Assert(result.NegativeHalfSurface != null);

                                    // Both halves are moved by the same offset of (10, 20, 0) and
                                    // coloured 3 and 4, so in the saved drawing they sit beside
                                    // the originals and can be told apart.
                                    Vector3d vecMove = new Vector3d(10, 20, 0);
                                    // Positive part of the surface
                                    ObjectId hId = ms.AppendEntity(result.NewSurface);
                                    tr.AddNewlyCreatedDBObject(result.NewSurface, true);
                                    result.NewSurface.ColorIndex = 3;
                                    WriteLine("Handle positive part = {0}", hId.Handle);
                                    WriteLine("Perimeter = {0}", result.NewSurface.Perimeter);
                                    result.NewSurface.TransformBy(Matrix3d.Displacement(vecMove));

                                    // Negative part of the surface
                                    hId = ms.AppendEntity(result.NegativeHalfSurface);
                                    tr.AddNewlyCreatedDBObject(result.NegativeHalfSurface, true);
                                    result.NegativeHalfSurface.ColorIndex = 4;
                                    WriteLine("Handle negative part = {0}", hId.Handle);
                                    WriteLine("Perimeter = {0}", result.NegativeHalfSurface.Perimeter);
                                    result.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vecMove));

                                    Extents3d extPosPart = result.NewSurface.GeometricExtents;
                                    Extents3d extNegPart = result.NegativeHalfSurface.GeometricExtents;

                                    WriteLine("extPosPart = {0}", extPosPart.ToString());
                                    WriteLine("extNegPart = {0}", extNegPart.ToString());

                                    // Slice by Plane

                                    Plane pl = new Plane(new Point3d(2021, 1898, 0), Vector3d.YAxis);
                                    // The plane passes through (2021, 1898, 0) with normal +Y, so
                                    // it is the plane y = 1898. pSurf1 is sliced again here after
                                    // the surface slice above, and this result is not asserted
                                    // before it is used.
                                    SurfaceSliceResults resultPl = pSurf1.SliceByPlane(pl);

                                    // Plane-slice halves get their own, larger offset and colours
                                    // 7 and 8, which keeps them clear of the surface-slice halves
                                    // moved by (10, 20, 0).
                                    Vector3d vecMovePl = new Vector3d(300, 400, 0);
                                    // Positive part of the surface
                                    hId = ms.AppendEntity(resultPl.NewSurface);
                                    tr.AddNewlyCreatedDBObject(resultPl.NewSurface, true);
                                    resultPl.NewSurface.ColorIndex = 7;
                                    WriteLine("Handle positive part = {0}", hId.Handle);
                                    WriteLine("Perimeter = {0}", resultPl.NewSurface.Perimeter);
                                    resultPl.NewSurface.TransformBy(Matrix3d.Displacement(vecMovePl));

                                    // Negative part of the surface
                                    hId = ms.AppendEntity(resultPl.NegativeHalfSurface);
                                    tr.AddNewlyCreatedDBObject(resultPl.NegativeHalfSurface, true);
                                    resultPl.NegativeHalfSurface.ColorIndex = 8;
                                    WriteLine("Handle negative part = {0}", hId.Handle);
                                    WriteLine("Perimeter = {0}", resultPl.NegativeHalfSurface.Perimeter);
                                    resultPl.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vecMovePl));

                                    Extents3d extPosPartPl = resultPl.NewSurface.GeometricExtents;
                                    Extents3d extNegPartPl = resultPl.NegativeHalfSurface.GeometricExtents;

                                    WriteLine("extPosPart = {0}", extPosPartPl.ToString());
                                    WriteLine("extNegPart = {0}", extNegPartPl.ToString());
                                }
                            }
                        }

                        // Slice by Surface

                        if (database.TryGetObjectId(new Handle(662), out id))
                        {
                            // A second, independent surface pair (handles 662 and 678) is cut the
                            // same way. Its halves are shifted by 1000 along X, away from the
                            // first pair's results.
                            Surface pSurf = (Surface)tr.GetObject(id, OpenMode.ForWrite);

                            if (database.TryGetObjectId(new Handle(678), out id))
                            {
                                Surface pSurfPl = (Surface)tr.GetObject(id, OpenMode.ForWrite);

                                if (TestAux.CheckSpaModeler())
                                {
                                    SurfaceSliceResults result = pSurf.SliceBySurface(pSurfPl);
                                    Assert(result.NewSurface != null);
                                    Assert(result.NegativeHalfSurface != null);

                                    Vector3d vecMove = new Vector3d(1000, 20, 0);
                                    // Positive part of the surface
                                    ObjectId hId = ms.AppendEntity(result.NewSurface);
                                    tr.AddNewlyCreatedDBObject(result.NewSurface, true);
                                    result.NewSurface.ColorIndex = 3;
                                    WriteLine("Handle positive part = {0}", hId.Handle);
                                    WriteLine("Perimeter = {0}", result.NewSurface.Perimeter);
                                    result.NewSurface.TransformBy(Matrix3d.Displacement(vecMove));

                                    // Negative part of the surface
                                    hId = ms.AppendEntity(result.NegativeHalfSurface);
                                    tr.AddNewlyCreatedDBObject(result.NegativeHalfSurface, true);
                                    result.NegativeHalfSurface.ColorIndex = 4;
                                    WriteLine("Handle negative part = {0}", hId.Handle);
                                    WriteLine("Perimeter = {0}", result.NegativeHalfSurface.Perimeter);
                                    result.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vecMove));

                                    Extents3d extPosPart = result.NewSurface.GeometricExtents;
                                    Extents3d extNegPart = result.NegativeHalfSurface.GeometricExtents;

                                    WriteLine("extPosPart = {0}", extPosPart.ToString());
                                    WriteLine("extNegPart = {0}", extNegPart.ToString());
                                }
                            }
                        }
                    }
                    finally
                    {
                        ms.Dispose();
                    }

                    tr.Commit();
                }
                SaveAs(database, String.Format("SliceByPlane_"));
            }

            // This phase creates its own database from Surface.dwg and depends entirely on the Spa
            // modeler, so without it nothing is imported or saved.
            if (TestAux.CheckSpaModeler())
            {
                fileToOpen = GetFileForRead("Surface.dwg", "*.dwg");
                using (Database database = CreateDatabase(false, false))
                {
                    database.ReadDwgFile(fileToOpen, FileOpenMode.OpenForReadAndWriteNoShare, false, "");

                    using (Transaction tr = database.TransactionManager.StartTransaction())
                    {
                        using (BlockTableRecord ms = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                        {
                            // Create two surfaces.
                            Surface pSurf1;
                            // AcisIn must report one object and return a surface. Appending it
                            // here is the caller's part of the ownership handover.
                            Assert(1 == AcisIn(database, GetFileForRead("sphere700.sat", "*.sat"), out pSurf1));
                            Assert(pSurf1 != null);
                            ms.AppendEntity(pSurf1);
                            tr.AddNewlyCreatedDBObject(pSurf1, true);

                            Surface pSurf2;
                            Assert(1 == AcisIn(database, GetFileForRead("sphere20800.sat", "*.sat"), out pSurf2));
                            Assert(pSurf2 != null);
                            ms.AppendEntity(pSurf2);
                            tr.AddNewlyCreatedDBObject(pSurf2, true);

                            // Try to read one surface which looks 
                            // indifferently at this case (though validity = true) with a warning
                            // in the log object.
                            Surface pSurf4;
                            // The region SAT file yields one object that is not a Surface. AcisIn
                            // therefore disposes it, returns 1 and leaves pSurf4 null, and both
                            // asserts check exactly that outcome.
                            Assert(1 == AcisIn(database, GetFileForRead("region700.sat", "*.sat"), out pSurf4));
                            Assert(pSurf4 == null);

                            ObjectId id;
                            if (database.TryGetObjectId(new Handle(578), out id))
                            {
                                Surface pEnitTrimRgn = (Surface)tr.GetObject(id, OpenMode.ForWrite);

                                // Slicing sphere700 by the trimming surface with handle 578 is
                                // expected to give only a negative half, with NewSurface null. A
                                // non-null NewSurface would also be left out of the drawing.
                                SurfaceSliceResults ssRes4 = pSurf1.SliceBySurface(pEnitTrimRgn);
                                Assert(ssRes4.NewSurface == null);
                                Assert(ssRes4.NegativeHalfSurface != null);
                                ms.AppendEntity(ssRes4.NegativeHalfSurface);
                                tr.AddNewlyCreatedDBObject(ssRes4.NegativeHalfSurface, true);
                                // This half is shifted 30 along X and coloured 4. The matching
                                // result from the second sphere is shifted 50 and coloured 5, so
                                // the two do not overlap.
                                ssRes4.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(new Vector3d(30, 0, 0)));
                                ssRes4.NegativeHalfSurface.ColorIndex = 4;
                                WriteLine("Perimeter = {0}", ssRes4.NegativeHalfSurface.Perimeter);

                                // The same id is opened again for the second sphere, so both
                                // spheres are sliced by the one surface with handle 578.
                                Surface pEnitTrimRgn1 = (Surface)tr.GetObject(id, OpenMode.ForWrite);
                                SurfaceSliceResults ssRes44 = pSurf2.SliceBySurface(pEnitTrimRgn1);
                                Assert(ssRes44.NewSurface == null);
                                Assert(ssRes44.NegativeHalfSurface != null);
                                ms.AppendEntity(ssRes44.NegativeHalfSurface);
                                tr.AddNewlyCreatedDBObject(ssRes44.NegativeHalfSurface, true);
                                ssRes44.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(new Vector3d(50, 0, 0)));
                                ssRes44.NegativeHalfSurface.ColorIndex = 5;
                                WriteLine("Perimeter = {0}", ssRes44.NegativeHalfSurface.Perimeter);

                                // Create two surfaces.
                                Assert(1 == AcisIn(database, GetFileForRead("sphere700.sat", "*.sat"), out pSurf1));
                                Assert(pSurf1 != null);
                                ms.AppendEntity(pSurf1);
                                tr.AddNewlyCreatedDBObject(pSurf1, true);

                                Assert(1 == AcisIn(database, GetFileForRead("sphere20800.sat", "*.sat"), out pSurf2));
                                Assert(pSurf2 != null);
                                ms.AppendEntity(pSurf2);
                                tr.AddNewlyCreatedDBObject(pSurf2, true);

                                // A plane built from the origin with X and Y axes is the XY plane
                                // z = 0, with normal +Z.
                                Plane pl = new Plane(Point3d.Origin,
                                    new Vector3d(1, 0, 0), // x axis
                                    new Vector3d(0, 1, 0)  // y axis
                                    );

                                Surface pSurfPl = (Surface)tr.GetObject(id, OpenMode.ForWrite);

                                // As with the surface slice, only a negative half is expected from
                                // cutting the sphere with the XY plane.
                                SurfaceSliceResults ssRes = pSurf1.SliceByPlane(pl);
                                Assert(ssRes.NewSurface == null);
                                Assert(ssRes.NegativeHalfSurface != null);
                                ms.AppendEntity(ssRes.NegativeHalfSurface);
                                tr.AddNewlyCreatedDBObject(ssRes.NegativeHalfSurface, true);
                                // The offsets of (30, 20, 0) and (50, 20, 0) with colours 1 and 2
                                // keep the plane-slice results 20 units above the surface-slice
                                // results, which sit at (30, 0, 0) and (50, 0, 0).
                                ssRes.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(new Vector3d(30, 20, 0)));
                                ssRes.NegativeHalfSurface.ColorIndex = 1;
                                WriteLine("Perimeter = {0}", ssRes.NegativeHalfSurface.Perimeter);

                                Plane pl1 = new Plane(Point3d.Origin,
                                    new Vector3d(1, 0, 0), // x axis
                                    new Vector3d(0, 1, 0)  // y axis
                                    );
                                
                                Surface pSurfPl1 = (Surface)tr.GetObject(id, OpenMode.ForWrite);

                                SurfaceSliceResults ssRes1 = pSurf2.SliceByPlane(pl1);
                                Assert(ssRes1.NewSurface == null);
                                Assert(ssRes1.NegativeHalfSurface != null);
                                ms.AppendEntity(ssRes1.NegativeHalfSurface);
                                tr.AddNewlyCreatedDBObject(ssRes1.NegativeHalfSurface, true);
                                ssRes1.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(new Vector3d(50, 20, 0)));
                                ssRes1.NegativeHalfSurface.ColorIndex = 2;
                                WriteLine("Perimeter = {0}", ssRes1.NegativeHalfSurface.Perimeter);
                            }
                        }

                        tr.Commit();
                    }
                    SaveAs(database, String.Format("Slice_6599_"));
                }
            }
        }

        /// <summary>
        /// Builds a 5 by 5 by 5 box solid in a new database, cuts a section region from it with a
        /// plane, and saves the drawing; it runs only with the Spa modeler.
        /// </summary>
        void Solid3d_GetSection_test()
        {
            if (TestAux.CheckSpaModeler())
            {
                using (Database database = CreateDatabase(true, true))
                {
                    using (Transaction tr = database.TransactionManager.StartTransaction())
                    {
                        BlockTableRecord ms = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                        try
                        {
                            using (Solid3d solid = new Solid3d())
                            {
                                // The solid is appended and registered before CreateBox gives it
                                // geometry, so the box is built on a database-resident entity.
                                ms.AppendEntity(solid);
                                tr.AddNewlyCreatedDBObject(solid, true);
                                solid.CreateBox(5, 5, 5);
                                // The plane passes through the origin with normal (0, 1, 1). It
                                // therefore contains the X axis and tilts 45 degrees between the Y
                                // and Z axes, giving a diagonal cut through the box.
                                Plane tPlane = new Plane(new Point3d(0.0, 0.0, 0.0), new Vector3d(0.0, 1.0, 1.0));
                                // GetSection returns a new region that is not in the database. It
                                // is appended, registered, and then moved 10 along X so it sits
                                // beside the box.
                                Region sectionRegion = solid.GetSection(tPlane);
                                ms.AppendEntity(sectionRegion);
                                tr.AddNewlyCreatedDBObject(sectionRegion, true);
                                sectionRegion.TransformBy(Matrix3d.Displacement(new Vector3d(10, 0, 0)));
                            }
                        }
                        finally
                        {
                            ms.Dispose();
                        }
                        tr.Commit();
                    }
                    SaveAs(database, "Solid3d_GetSection_");
                }
            }
        }

        /// <summary>
        /// Sections the surface at handle hSurf with plane pl, appends every resulting entity, and
        /// moves each one by vecMove. It starts its own transaction, so when it is called while
        /// another transaction is open, its commit is nested inside that one.
        /// </summary>
        void Section_CreateSectionObjects(Database database,
                                          Handle hSurf,
                                          Plane pl,
                                          Vector3d vecMove)
        {
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (BlockTableRecord ms = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                {
                    ObjectId id;
                    // An unknown handle or a missing Spa modeler makes the call a no-op apart from
                    // the empty commit.
                    if (database.TryGetObjectId(hSurf, out id))
                    {
                        Surface pSurf = (Surface)tr.GetObject(id, OpenMode.ForWrite);

                        if (TestAux.CheckSpaModeler())
                        {
                            Entity[] res = pSurf.CreateSectionObjects(pl);
                            // A null result array is skipped, so a plane that misses the surface
                            // adds nothing.
                            if (res != null)
                            {
                                foreach (Entity ent in res)
                                {
                                    ms.AppendEntity(ent);
                                    tr.AddNewlyCreatedDBObject(ent, true);
                                    // The displacement is applied only after the entity is in the
                                    // database and registered with the transaction.
                                    ent.TransformBy(Matrix3d.Displacement(vecMove));
                                }
                            }
                        }
                    }
                }
                tr.Commit();
            }
        }

        /// <summary>
        /// Sections seven surfaces from Surfaces.dwg with horizontal or vertical planes. Each call
        /// to Section_CreateSectionObjects runs in a transaction nested inside the one opened here,
        /// and every result is moved 100 along Y.
        /// </summary>
        void Surface_CreateSectionObjects_10780_Test()
        {
            String fileToOpen = GetFileForRead("Surfaces.dwg", "*.dwg");
            using (Database database = CreateDatabase(false, false))
            {
                database.ReadDwgFile(fileToOpen, FileOpenMode.OpenForReadAndWriteNoShare, false, "");

                using (Transaction tr = database.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord ms = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        Vector3d vecMove = new Vector3d(0, 100, 0);

                        // This plane passes through (1, 1, 3) with normal +Z, so it is z = 3; the
                        // next one, through the origin with normal +X, is x = 0.
                        Section_CreateSectionObjects(database,
                                                     new Handle(571),
                                                     new Plane(new Point3d(1, 1, 3), Vector3d.ZAxis),
                                                     vecMove);

                        Section_CreateSectionObjects(database,
                                                     new Handle(577),
                                                     new Plane(Point3d.Origin, Vector3d.XAxis),
                                                     vecMove);

                        // Surfaces 575, 611 and 907 share the plane z = 0, and only its normal and
                        // height matter for the cut.
                        Plane pl = new Plane(new Point3d(1, 1, 0), Vector3d.ZAxis);

                        Section_CreateSectionObjects(database,
                                                     new Handle(575),
                                                     pl,
                                                     vecMove);

                        Section_CreateSectionObjects(database,
                                                     new Handle(611),
                                                     pl,
                                                     vecMove);

                        Section_CreateSectionObjects(database,
                                                     new Handle(907),
                                                     pl,
                                                     vecMove);

                        // The literal is the double nearest 0.1, so surfaces 908 and 920 are cut
                        // at z = 0.1, just above the z = 0 plane.
                        Plane pl1 = new Plane(new Point3d(1, 1, 0.10000000000000001), Vector3d.ZAxis);

                        Section_CreateSectionObjects(database,
                                                     new Handle(908),
                                                     pl1,
                                                     vecMove);

                        Section_CreateSectionObjects(database,
                                                     new Handle(920),
                                                     pl1,
                                                     vecMove);
                    }

                    tr.Commit();
                }
                // Unlike the other tests, this one passes an explicit DWG format to SaveAs.
                SaveAs(database, String.Format("Surface_CreateSectionObjects_10780_"), DwgVersion.AC1024);
            }
        }

        /// <summary>
        /// Exports the region with handle 29896 to two SAT files that differ only in the database
        /// measurement setting in force when each is written, so comparing the files shows whether
        /// that setting affects the output.
        /// </summary>
        void AcisOut_mesDepend_Test()
        {
            using (Database database = CreateDatabase(false, false))
            {
                String fileToOpen = GetFileForRead("example.dwg", "*.dwg");
                database.ReadDwgFile(fileToOpen, FileOpenMode.OpenForReadAndAllShare, false, "");

                using (Transaction tr = database.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord ms = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        ObjectId regionId;
                        if (database.TryGetObjectId(new Handle(29896), out regionId))
                        {
                            if (TestAux.CheckSpaModeler())
                            {
                                using (Region firstRegion = (Region)tr.GetObject(regionId, OpenMode.ForWrite))
                                {
                                    // The measurement is set before the first export and asserted,
                                    // so the file name's English label matches the actual setting.
                                    database.Measurement = MeasurementValue.English;
                                    string fileEng = TestAux.OutputDirectory + "\\" + "Region_English_TEIGHA.sat";

                                    Assert(database.Measurement == MeasurementValue.English);

                                    DBObjectCollection objs = new DBObjectCollection();
                                    // The same collection, holding the open region, is reused for
                                    // both exports, so only the measurement value changes between
                                    // them.
                                    objs.Add(firstRegion);

                                    Body.AcisOut(fileEng, objs);

                                    // The setting is switched to Metric between exports, and the
                                    // second assert confirms the change before the second file is
                                    // written.
                                    database.Measurement = MeasurementValue.Metric;
                                    string fileMetric = TestAux.OutputDirectory + "\\" + "Region_Metric_TEIGHA.sat";

                                    Assert(MeasurementValue.Metric == database.Measurement);

                                    Body.AcisOut(fileMetric, objs);
                                }
                            }
                        }
                    }
                    tr.Commit();
                }
                // The drawing is saved under the same name prefix as GetSubentity_10879_Test.
                SaveAs(database, String.Format("GetSubentity_10879_"));
            }
        }
    }
}
