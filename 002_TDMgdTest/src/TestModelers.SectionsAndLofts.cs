/*
 * Tests for the Teigha modelers covering section geometry, lofted solids, surface Boolean
 * intersection, mesh extraction and plane sections. Most tests return early unless
 * TestAux.CheckSpaModeler() passes, then read a drawing, fetch objects by fixed handle, run one
 * modeler operation and save the database through SaveAs. Objects are fetched with TryGetObjectId,
 * and the operation runs only when the lookups it depends on succeed. Section and plane-section
 * work is split into helpers that each open and commit their own transaction, so results from one
 * call are already in the database for the next.
 */
using System;
using Teigha.DatabaseServices;
using Surface = Teigha.DatabaseServices.Surface;
using Teigha.Geometry;
using Teigha.Runtime;

namespace TD_MgdTest
{
    partial class TestModelers : TestCore
    {
        /// <summary>
        /// Configures the section's settings for one section type, generates geometry from a fresh
        /// box, and replaces entities with a new array sized from the five output arrays plus the
        /// incoming length. The outputs are copied from index 0 in a fixed order. The callers pass
        /// zero-length arrays, so the new array holds exactly the generated geometry.
        /// </summary>
        private void NDBRO_generateSectionGeometry(Section sec, BlockTableRecord btr, SectionType secType, ref Array entities, ref int iTest)
        {
            using (Transaction tr = sec.Database.TransactionManager.StartTransaction())
            {
                // Settings holds the ObjectId of the section's settings object, not the object
                // itself, so it is opened through the transaction.
                ObjectId id = sec.Settings;
                using (SectionSettings setting = (SectionSettings)tr.GetObject(id, OpenMode.ForWrite, false))
                {
                    // The colors and layers below are keyed by the secType argument passed to each
                    // call. CurrentSectionType is what selects which of those per-type sets the
                    // next generation uses.
                    setting.CurrentSectionType = secType;
                    WriteLine("CurrentSectionType - {0}", setting.CurrentSectionType);

                    setting.SetColor(secType, SectionGeometry.ForegroundGeometry, Teigha.Colors.Color.FromRgb(128, 128, 0));
                    // For a live section only the foreground, intersection boundary and
                    // intersection fill colors are set. Background color and all layers are
                    // assigned only for the 2D and 3D types.
                    if (secType != SectionType.LiveSection)
                    {
                        setting.SetColor(secType, SectionGeometry.BackgroundGeometry, Teigha.Colors.Color.FromRgb(255, 128, 0));
                        setting.SetLayer(secType, SectionGeometry.IntersectionBoundary, "Layer1");
                        setting.SetLayer(secType, SectionGeometry.IntersectionFill, "Layer2");
                        setting.SetLayer(secType, SectionGeometry.BackgroundGeometry, "Layer3");
                        setting.SetLayer(secType, SectionGeometry.ForegroundGeometry, "Layer4");
                    }

                    setting.SetColor(secType, SectionGeometry.IntersectionBoundary, Teigha.Colors.Color.FromRgb(128, 255, 0));
                    setting.SetColor(secType, SectionGeometry.IntersectionFill, Teigha.Colors.Color.FromRgb(128, 128, 255));
                    // Curve tangency lines are configured only for Section2d.
                    if (secType == SectionType.Section2d)
                    {
                        setting.SetColor(secType, SectionGeometry.CurveTangencyLines, Teigha.Colors.Color.FromRgb(0, 255, 255));
                        setting.SetLayer(secType, SectionGeometry.CurveTangencyLines, "Layer5");
                    }
                }

                // The box is never appended to the database. SetDatabaseDefaults gives it the
                // database's default properties so it can be sectioned as a standalone solid.
                Solid3d acSol3d = new Solid3d();
                acSol3d.CreateBox(10, 10, 10);

                acSol3d.SetDatabaseDefaults(sec.Database);

                Array acEntInt, acEntBack, acEntFor, acEntCurveTan, acEntSurfTan;
                // The out parameters come back in this order: intersection, background,
                // foreground, surface tangency, curve tangency. acEntSurfTan is passed fourth and
                // acEntCurveTan fifth to match.
                sec.GenerateSectionGeometry(acSol3d, out acEntInt, out acEntBack, out acEntFor, out acEntSurfTan, out acEntCurveTan);

                // For example, 2 fill + 3 foreground + 1 background + 0 + 0 tangency entities + an
                // incoming length of 0 gives an array of 6.
                int sizeArr = acEntInt.Length + acEntFor.Length + acEntBack.Length + acEntCurveTan.Length + acEntSurfTan.Length + entities.Length;
                entities = Array.CreateInstance(typeof(Entity), sizeArr);

                // iCurr is the running write offset. Each block copies one output at iCurr and
                // advances it by that output's length, so the groups sit back to back:
                // intersection, foreground, background, surface tangency, curve tangency.
                int iCurr = 0;

                WriteLine("  IntFillEnts size - {0}", acEntInt.Length);
                acEntInt.CopyTo(entities, iCurr);
                iCurr += acEntInt.Length;

                WriteLine("ForegroundEnts size - {0}", acEntFor.Length);
                acEntFor.CopyTo(entities, iCurr);
                iCurr += acEntFor.Length;

                WriteLine("BackgroundEnts size - {0}", acEntBack.Length);
                acEntBack.CopyTo(entities, iCurr);
                iCurr += acEntBack.Length;

                WriteLine("FurveTangencyEnts size - {0}", acEntSurfTan.Length);
                acEntSurfTan.CopyTo(entities, iCurr);
                iCurr += acEntSurfTan.Length;

                WriteLine("CurveTangencyEnts size - {0}", acEntCurveTan.Length);
                acEntCurveTan.CopyTo(entities, iCurr);
                iCurr += acEntCurveTan.Length;
            }
        }

        /// <summary>
        /// Appends each entity to the current space, registers it with the transaction, then moves
        /// it by vecMove. The entities must not already belong to a database. The displacement is
        /// applied only after the entity is database-resident, and it is saved by the commit at the
        /// end.
        /// </summary>
        private void Section_AppenEnts(Database database, Array entities, Vector3d vecMove)
        {
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (BlockTableRecord btr = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite, false))
                {
                    foreach (Entity acEnt in entities)
                    {
                        btr.AppendEntity(acEnt);
                        tr.AddNewlyCreatedDBObject(acEnt, true);

                        acEnt.TransformBy(Matrix3d.Displacement(vecMove));
                    }
                }

                // Without this commit the appended entities and their displacement would be rolled
                // back when the transaction is disposed.
                tr.Commit();
            }
        }
        
        /// <summary>
        /// Looks up the Section by handle and generates geometry three times on the same section:
        /// live, 2D, then 3D. Each pass rewrites CurrentSectionType first. If the handle is not
        /// found, nothing is generated and the empty transaction is committed.
        /// </summary>
        private void Section_generateSectionGeometry(Database database, Handle secHandle, ref int iTest)
        {
            ObjectId acSecId = new ObjectId();

            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (BlockTableRecord acBlkTblRec = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite, false))
                {
                    if (database.TryGetObjectId(secHandle, out acSecId))
                    {
                        // Zero-length arrays, so the size computed in the generator counts only
                        // newly generated entities.
                        Array acEntInt1 = Array.CreateInstance(typeof(Entity), 0);
                        Array acEntInt2 = Array.CreateInstance(typeof(Entity), 0);
                        Array acEntInt3 = Array.CreateInstance(typeof(Entity), 0);

                        // The section is closed by this using block before any generated entity is
                        // appended.
                        using (Section acSec = (Section)tr.GetObject(acSecId, OpenMode.ForWrite))
                        {
                            NDBRO_generateSectionGeometry(acSec, acBlkTblRec, SectionType.LiveSection, ref acEntInt1, ref iTest);

                            NDBRO_generateSectionGeometry(acSec, acBlkTblRec, SectionType.Section2d, ref acEntInt2, ref iTest);

                            NDBRO_generateSectionGeometry(acSec, acBlkTblRec, SectionType.Section3d, ref acEntInt3, ref iTest);
                        }

                        // Each result set is moved down the Y axis by a different amount: live by
                        // 1000, 2D by 1100, 3D by 1200. The three sets therefore land 100 units
                        // apart instead of on top of each other. Each append runs in its own
                        // transaction, nested inside the one opened above.
                        Vector3d vecMove1 = new Vector3d(0, -1000, 0);
                        Section_AppenEnts(database, acEntInt1, vecMove1);

                        Vector3d vecMove2 = new Vector3d(0, -1100, 0);
                        Section_AppenEnts(database, acEntInt2, vecMove2);

                        Vector3d vecMove3 = new Vector3d(0, -1200, 0);
                        Section_AppenEnts(database, acEntInt3, vecMove3);
                    }
                }
                tr.Commit();
            }
        }

        /// <summary>
        /// Reads SectionJog.dwg, generates section geometry for all three types from the Section at
        /// handle 0x244, and saves the result under the NDBRO_object_ prefix.
        /// </summary>
        void NDBRO_generateSectionGeometry_14749_Test()
        {
            if (TestAux.CheckSpaModeler())
            {
                int iTest = 0;
                // Open a file
                String fileName = GetFileForRead("SectionJog.dwg");
                using (Database acDb = CreateDatabase(false, false))
                {
                    // The database from CreateDatabase is filled here from the drawing file before
                    // any handle lookup.
                    acDb.ReadDwgFile(fileName, Teigha.DatabaseServices.FileOpenMode.OpenForReadAndAllShare, false, "");
                    WriteLine("{0}", fileName);

                    Section_generateSectionGeometry(acDb, new Handle(0x244), ref iTest);
                    SaveAs(acDb, "NDBRO_object_");
                }
            }
        }
        /// <summary>
        /// Lofts a new solid through two circles used as cross sections, guided by four splines,
        /// all fetched by handle from loft_5_2.dwg. The loft runs only when the lookups for handles
        /// 128, 127 and 123 succeed.
        /// </summary>
        void CreateLoftedSolid_15044_Test()
        {
            if (TestAux.CheckSpaModeler())
            {
                // Open a file
                String fileName = GetFileForRead("loft_5_2.dwg", "*.dwg");
                using (Database database = CreateDatabase(false, false))
                {
                    database.ReadDwgFile(fileName, Teigha.DatabaseServices.FileOpenMode.OpenForReadAndAllShare, false, "");

                    //Start a transaction
                    using (Transaction tr = database.TransactionManager.StartTransaction())
                    {
                        // Open the database with write-enabled in a transaction
                        BlockTableRecord acBlkTblRec;
                        acBlkTblRec = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite);

                        // The finally disposes the block table record whether the lookups and loft
                        // succeed or throw. An exception skips the commit below, so the
                        // transaction is rolled back on failure.
                        try
                        {
                            // Get the 1-st circle
                            ObjectId idArc;
                            if (database.TryGetObjectId(new Handle(128), out idArc))
                            {
                                Circle acCirc1 = (Circle)tr.GetObject(idArc, OpenMode.ForWrite);

                                // Get the 2-nd circle
                                if (database.TryGetObjectId(new Handle(127), out idArc))
                                {
                                    Circle acCirc2 = (Circle)tr.GetObject(idArc, OpenMode.ForWrite);

                                    // Get the splines
                                    if (database.TryGetObjectId(new Handle(123), out idArc))
                                    {
                                        Spline acSpline1 = (Spline)tr.GetObject(idArc, OpenMode.ForWrite);

                                        database.TryGetObjectId(new Handle(132), out idArc);
                                        Spline acSpline2 = (Spline)tr.GetObject(idArc, OpenMode.ForWrite);

                                        database.TryGetObjectId(new Handle(133), out idArc);
                                        Spline acSpline3 = (Spline)tr.GetObject(idArc, OpenMode.ForWrite);

                                        database.TryGetObjectId(new Handle(134), out idArc);
                                        Spline acSpline4 = (Spline)tr.GetObject(idArc, OpenMode.ForWrite);


                                        // The solid is appended and registered before lofting, so
                                        // the loft is applied to a database-resident entity.
                                        // RecordHistory is turned on before the loft is created.
                                        Solid3d acSol3d = new Solid3d();
                                        acBlkTblRec.AppendEntity(acSol3d);
                                        tr.AddNewlyCreatedDBObject(acSol3d, true);
                                        acSol3d.RecordHistory = true;

                                        LoftOptions loftOpt = new LoftOptions();
                                        Entity[] acEntCross = new Entity[] { acCirc1, acCirc2 };
                                        Entity[] acEntGuide = new Entity[] { acSpline1, acSpline2, acSpline3, acSpline4 };

                                        // The check results are only logged. They do not decide
                                        // whether CreateLoftedSolid runs.
                                        LoftOptionsCheckCurvesOut check = loftOpt.CheckCrossSectionCurves(acEntCross, true);

                                        WriteLine("loftChkCurOut.AllClosed - " + check.AllClosed);
                                        WriteLine("loftChkCurOut.AllOpen - " + check.AllOpen);
                                        WriteLine("loftChkCurOut.AllPlanar - " + check.AllPlanar);
                                        
                                        // Cross sections and guides are passed, but no path
                                        // (null).
                                        acSol3d.CreateLoftedSolid(acEntCross, acEntGuide, null, loftOpt);
                                    }  
                                }  
                            }
                        }
                        finally
                        {
                            if (acBlkTblRec != null)
                                acBlkTblRec.Dispose();
                        }
                        tr.Commit();

                    }

                    SaveAs(database, String.Format("CreateLoftedSolid_15044_"));

                }
            }
        }

        /// <summary>
        /// Expects CreateLoftedSolid to reject input that supplies both guide rails and a path,
        /// failing with ErrorStatus.InvalidInput. Nothing is added to any database.
        /// </summary>
        void CreateLoftedSolid_Test_NetClassic_647()
        {
            if (!TestAux.CheckSpaModeler())
                return;

            // Cross sections are a radius-3 circle at z=0 and a radius-5 circle at z=10, both
            // normal to Z. Each rail runs from (±3,0,0) to (±5,0,10), joining the circles' rim
            // points on the X axis. The path runs along Z from 0 to 10.
            Circle cir1 = new Circle(new Point3d(0.0, 0.0, 0.0), new Vector3d(0.0, 0.0, 1.0), 3.0);
            Circle cir2 = new Circle(new Point3d(0.0, 0.0, 10.0), new Vector3d(0.0, 0.0, 1.0), 5.0);

            Entity[] cross = new Entity[] { cir1, cir2 };

            // Create Guide Rails
            Line line1 = new Line(new Point3d(3.0, 0.0, 0.0), new Point3d(5.0, 0.0, 10.0));
            Line line2 = new Line(new Point3d(-3.0, 0.0, 0.0), new Point3d(-5.0, 0.0, 10.0));

            Entity[] rails = new Entity[] { line1, line2 };

            //Path
            Line path = new Line(new Point3d(0.0, 0.0, 0.0), new Point3d(0.0, 0.0, 10.0));

            LoftOptions loftOpt = new LoftOptions();
            Solid3d acSol3d = new Solid3d();

            using (Transaction tr = new Database().TransactionManager.StartTransaction())
            {
                // exception stays false if the loft succeeds, which makes the Assert after the
                // catch fail.
                bool exception = false;
                try
                {
                    acSol3d.CreateLoftedSolid(cross, rails, path, loftOpt);
                    tr.Commit();
                }
                catch (Teigha.Runtime.Exception ex)
                {
                    // Any Teigha exception sets the flag, but a status other than InvalidInput
                    // fails this Assert first. Exceptions of other types are not caught.
                    Assert(ex.ErrorStatus == ErrorStatus.InvalidInput);
                    exception = true;
                }

                Assert(exception);
            }
        }

        /// <summary>
        /// Reads Surf_withoutIntersection.dwg and intersects the extruded surface at handle 600
        /// with the solid at 589 and with the surface at 598. Each result must be null for input
        /// that does not intersect.
        /// </summary>
        void Surface_BooleanIntersect_Test()
        {
            if (!TestAux.CheckSpaModeler())
                return;

            String fileName = GetFileForRead("Surf_withoutIntersection.dwg", "*.dwg");
            using (Database database = CreateDatabase(false, false))
            {
                database.ReadDwgFile(fileName, FileOpenMode.OpenForReadAndAllShare, false, "");

                using (Transaction tr = database.TransactionManager.StartTransaction())
                {
                    // Open the database with write-enabled in a transaction
                    BlockTableRecord acBlkTblRec = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite);

                    // As in the loft test, the block table record is disposed in finally, and an
                    // exception from a lookup or intersection skips the commit.
                    try
                    {
                        // Get the 1-st surface
                        ObjectId idArc;
                        if (database.TryGetObjectId(new Handle(600), out idArc))
                        {
                            ExtrudedSurface surf1 = (ExtrudedSurface)tr.GetObject(idArc, OpenMode.ForWrite);

                            // Get the 2-nd surface
                            if (database.TryGetObjectId(new Handle(598), out idArc))
                            {
                                ExtrudedSurface surf2 = (ExtrudedSurface)tr.GetObject(idArc, OpenMode.ForWrite);

                                // Get the solid
                                if (database.TryGetObjectId(new Handle(589), out idArc))
                                {
                                    Solid3d solid = (Solid3d)tr.GetObject(idArc, OpenMode.ForWrite);

                                    // Test BooleanIntersect for non-intersected geometry
                                    Entity[] res1 = surf1.BooleanIntersect(solid);
                                    Entity[] res2 = surf1.BooleanIntersect(surf2);
                                    Assert(res1 == null);
                                    Assert(res2 == null);
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (acBlkTblRec != null)
                            acBlkTblRec.Dispose();
                    }
                    tr.Commit();

                }
            }
        }

        /// <summary>
        /// Reads SubDTest.dwg, facets the solid at handle 0xDC into vertex and face arrays, and
        /// builds a new SubDMesh from them in the current space before saving.
        /// </summary>
        void SubDMesh_GetObjectMesh_13989_Test()
        {
            if (TestAux.CheckSpaModeler())
            {
                // Open a file
                String fileName = GetFileForRead("SubDTest.dwg", "*.dwg");
                using (Database database = CreateDatabase(false, false))
                {
                    database.ReadDwgFile(fileName, Teigha.DatabaseServices.FileOpenMode.OpenForReadAndAllShare, false, "");

                    //Start a transaction
                    using (Transaction tr = database.TransactionManager.StartTransaction())
                    {
                        // Open the database with write-enabled in a transaction
                        using (BlockTableRecord acBlkTblRec = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                        {

                            ObjectId idSlod;
                            if (database.TryGetObjectId(new Handle(0xDC), out idSlod))
                            {
                                Solid3d acSol3d = (Solid3d)tr.GetObject(idSlod, OpenMode.ForRead);

                                // The second argument is 40 degrees converted to radians: 40 × π /
                                // 180 ≈ 0.698.
                                MeshFaceterData mfData = new MeshFaceterData(0.2, (40 * Math.PI) / 180.0, 2, 2, 15, 5, 5, 0);

                                MeshDataCollection meshDC = SubDMesh.GetObjectMesh(acSol3d, mfData);

                                SubDMesh acSubDMesh1 = new SubDMesh();
                                // The mesh is built from the faceter's vertex and face arrays
                                // before it is given database defaults and appended.
                                acSubDMesh1.SetSubDMesh(meshDC.VertexArray, meshDC.FaceArray, 0);

                                acSubDMesh1.SetDatabaseDefaults(database);
                                acBlkTblRec.AppendEntity(acSubDMesh1);
                                tr.AddNewlyCreatedDBObject(acSubDMesh1, true);
                            }

                        }

                        using (BlockTableRecord acBlkTblRec = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                            tr.Commit();

                    }

                    SaveAs(database, String.Format("SubDMesh_GetObjectMesh_13989_"));
                }
            }
        }

        /// <summary>
        /// Sections the object at hSurf with plane pl and appends the results to the current space
        /// in colorIndex. A Solid3d yields a single Region from GetSection. Any other object is
        /// treated as a Surface, and every entity from CreateSectionObjects is appended. If the
        /// handle is not found, only the empty commit happens.
        /// </summary>
        void Surface_CreateSectionObjects_14756(Database database, Handle hSurf, Plane pl, int colorIndex)
        {
            ObjectId id = new ObjectId();

            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (BlockTableRecord acBlkTblRec = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite, false))
                {
                    if (database.TryGetObjectId(hSurf, out id))
                    {
                        DBObject obj = tr.GetObject(id, OpenMode.ForWrite);
                        if (obj is Solid3d)
                        {
                            Solid3d acSol3d = obj as Solid3d;
                            // The modeler check is repeated here, so without the modeler nothing
                            // is created and only the commit runs.
                            if (TestAux.CheckSpaModeler())
                            {
                                Region cross = acSol3d.GetSection(pl);
                                acBlkTblRec.AppendEntity(cross);
                                tr.AddNewlyCreatedDBObject(cross, true);

                                // The color is set after the region is appended and registered.
                                // The change is saved by the commit below.
                                cross.ColorIndex = colorIndex;
                            }
                        }
                        else
                        {
                            Surface surf = obj as Surface;

                            if (TestAux.CheckSpaModeler())
                            {
                                Entity[] acRet = surf.CreateSectionObjects(pl);

                                // A null result from CreateSectionObjects adds nothing.
                                if (acRet != null)
                                {
                                    foreach (Entity acEnt in acRet)
                                    {
                                        acBlkTblRec.AppendEntity(acEnt);
                                        tr.AddNewlyCreatedDBObject(acEnt, true);
                                        acEnt.ColorIndex = colorIndex;
                                    }
                                }
                            }
                        }
                    }

                }
                tr.Commit();
            }
        }

        /// <summary>
        /// Sections the objects at handles 0x65 and 0xACB with three planes, each built through
        /// three points. Each plane's results get their own color index (1, 2, 3), so the three
        /// sets stay distinguishable in the saved drawing.
        /// </summary>
        void Surface_CreateSectionObjects_14756_Test()
        {
            if (TestAux.CheckSpaModeler())
            {
                String filename = GetFileForRead(@"MyTesting-Surface_Loft_Sections-2_2.dwg", "*.dwg");
                using (Database database = CreateDatabase(false, false))
                {
                    database.ReadDwgFile(filename, FileOpenMode.OpenForReadAndAllShare, false, "");
                    // All three points share z = -4.4332, so pl1 is parallel to the XY plane at
                    // that height.
                    Point3d pnt1 = new Point3d(572.009, 610.0299, -4.4332);
                    Point3d pnt2 = new Point3d(596.3942, 481.7884, -4.4332);
                    Point3d pnt3 = new Point3d(743.3894, 376.1272, -4.4332);

                    Plane pl1 = new Plane(pnt1, pnt2, pnt3);

                    Surface_CreateSectionObjects_14756(database, new Handle(0x65), pl1, 1);
                    Surface_CreateSectionObjects_14756(database, new Handle(0xACB), pl1, 1);

                    // All three points share z = 1.3846, so pl2 is likewise horizontal, about 5.82
                    // units above pl1.
                    Point3d pnt4 = new Point3d(592.1044, 561.7336, 1.3846);
                    Point3d pnt5 = new Point3d(679.9757, 571.2718, 1.3846);
                    Point3d pnt6 = new Point3d(803.9814, 382.0415, 1.3846);

                    Plane pl2 = new Plane(pnt4, pnt5, pnt6);

                    Surface_CreateSectionObjects_14756(database, new Handle(0x65), pl2, 2);
                    Surface_CreateSectionObjects_14756(database, new Handle(0xACB), pl2, 2);


                    // These points differ in z (-1.8031, then 0.0 twice), so pl3 is tilted
                    // relative to the XY plane.
                    Point3d pnt7 = new Point3d(620.2062, 611.6909, -1.8031);
                    Point3d pnt8 = new Point3d(731.7284, 572.4844, 0.0);
                    Point3d pnt9 = new Point3d(844.1503, 470.8083, 0.0);

                    Plane pl3 = new Plane(pnt7, pnt8, pnt9);

                    Surface_CreateSectionObjects_14756(database, new Handle(0x65), pl3, 3);
                    Surface_CreateSectionObjects_14756(database, new Handle(0xACB), pl3, 3);

                    SaveAs(database, String.Format("Surface_CreateSectionObjects_14756_"));
                }
            }
        }

        void NurbSurfaceValidate_Test()
        {
        }
    }
}
