/*
 * Exercises the solid modeler's lofting and sweeping. It reads sample drawings, finds source
 * entities by fixed handles, builds Solid3d objects from them and saves each result as a new
 * drawing. Each test method first calls TestAux.CheckSpaModeler and does nothing if that returns
 * false. Sweeps pass through a chain: a test method calls a helper (SweepAlongPath_12054,
 * Sweep_Scalefactor, Sweep_Twist or Sweep_Bank), the helper fills a SweepOptionsBuilder and builds
 * a displacement, and CreateSweep does the sweep in a transaction nested inside the helper's.
 * Displacement vectors place each result in its own column along X and row along Z.
 */
namespace TD_MgdTest
{
    using System;
    using Teigha.DatabaseServices;
    using Teigha.Runtime;
    using Teigha.Colors;
    using System.Resources;
    using Geometry = Teigha.Geometry;

    /// <summary>
    /// Class for testing of functional units  
    /// </summary>
    internal partial class TestModelers : TestCore
    {
        
        /// <summary>
        /// Lofts a solid through three cross sections from PointCrossSectionsLoftedSolids-bc12.dwg:
        /// a point, a polyline, then a second point. The result is added to the current space and
        /// the drawing is saved. If any of the three handles is missing, no solid is built, but the
        /// transaction still commits and the file is still saved unchanged.
        /// </summary>
        private void CreateLoftedSolid_11994_Test()
        {
            string str;
            BlockTableRecord btr;

            // When the modeler check fails, the method returns without reading or saving anything.
            if (TestAux.CheckSpaModeler())
            {
                str = base.GetFileForRead(@"PointCrossSectionsLoftedSolids-bc12.dwg", "*.dwg");
                using (Database db = CreateDatabase(false))
                {
                    // The file is read into a database created with CreateDatabase(false). Open
                    // mode OpenForReadAndAllShare lets other processes keep reading the source
                    // drawing while the test uses it.
                    db.ReadDwgFile(@str, FileOpenMode.OpenForReadAndAllShare, false, "");
                    using (Transaction trans = db.TransactionManager.StartTransaction())
                    {
                        // The current space (model space or the active layout) is opened for write
                        // so the new solid can be appended to it.
                        btr = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                        try
                        {
                            // Each handle lookup is nested inside the previous one, so the loft
                            // runs only when all three objects are found. The casts assume the
                            // objects are a Polyline and two DBPoints. A different type throws
                            // InvalidCastException, and the transaction is then disposed without
                            // Commit.
                            Handle handle = new Handle(0x224); //548  
                            ObjectId id;
                            if (db.TryGetObjectId(handle, out id))
                            {
                                Polyline plLine = (Polyline)trans.GetObject(id, OpenMode.ForWrite);
                                Handle handle2 = new Handle(0x228); //552 
                                ObjectId id2;
                                if (db.TryGetObjectId(handle2, out id2))
                                {
                                    DBPoint dbPt1 = (DBPoint)trans.GetObject(id2, OpenMode.ForWrite);

                                    Handle handle3 = new Handle(0x229); //553 
                                    ObjectId id3;
                                    if (db.TryGetObjectId(handle3, out id3))
                                    {
                                        DBPoint dbPt2 = (DBPoint)trans.GetObject(id3, OpenMode.ForWrite);

                                        // The empty solid is appended and registered with the
                                        // transaction before the loft. CreateLoftedSolid then
                                        // fills geometry into an object that is already
                                        // database-resident. RecordHistory asks the solid to keep
                                        // its creation history.
                                        Solid3d pSolid = new Solid3d();
                                        btr.AppendEntity(pSolid);
                                        trans.AddNewlyCreatedDBObject(pSolid, true);
                                        pSolid.RecordHistory = true;

                                        LoftOptions loftOpts = new LoftOptions();

                                        // The order of the array is the loft order: the surface
                                        // starts at the first point, passes through the polyline
                                        // and ends at the second point.
                                        Entity[] pSectEntities = { dbPt1, plLine, dbPt2 };
                                        // CheckCrossSectionCurves reports whether the sections are
                                        // all closed, all open and all planar. Writing these three
                                        // flags to the log lets a run be compared with a known
                                        // good output before the loft itself is tried.
                                        LoftOptionsCheckCurvesOut loftChkCurOut = loftOpts.CheckCrossSectionCurves(pSectEntities, true);
                                        TestCore.WriteLine("loftChkCurOut.AllClosed - " + Convert.ToString(loftChkCurOut.AllClosed));
                                        TestCore.WriteLine("loftChkCurOut.AllOpen - " + Convert.ToString(loftChkCurOut.AllOpen));
                                        TestCore.WriteLine("loftChkCurOut.AllPlanar - " + Convert.ToString(loftChkCurOut.AllPlanar));

                                        // The two nulls mean no guide curves and no path curve, so
                                        // only the cross sections shape the solid.
                                        pSolid.CreateLoftedSolid(pSectEntities, null, null, loftOpts);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            if (btr != null)
                                btr.Dispose();
                        }
                        trans.Commit();
                    }
                    // The output name prefix identifies this test. SaveAs from the base class
                    // decides the final path.
                    SaveAs(db, string.Format("CreateLoftedSolid_11994_"));
                }
            }
        }

        /// <summary>
        /// Sweeps the entity at handle hdl along the curve at hdlPath using the given options. It
        /// appends the solid and moves it by trMat. It also appends a copy of the path moved by the
        /// same matrix, so the saved drawing shows each solid beside the path it followed. The
        /// original profile and path stay where they were.
        /// </summary>
        void CreateSweep(Database database, Handle hdl, Handle hdlPath, SweepOptionsBuilder sOptsB
                                                                    , Geometry.Matrix3d trMat)
        {
            // This transaction is started while the calling helper's transaction is still open, so
            // it nests inside that one. Its Commit is final only once the outer transaction also
            // commits.
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                BlockTableRecord btr = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                try
                {
                    ObjectId id;
                    // The path handle is resolved first. If it is missing or not a Curve, the
                    // method does nothing and still commits.
                    if (database.TryGetObjectId(hdlPath, out id))
                    {
                        DBObject obj = trans.GetObject(id, OpenMode.ForRead);
                        if (obj is Curve)
                        {
                            Curve pathCurve = (Curve)obj;
                            // The same id variable is reused for the profile lookup. The profile
                            // only needs to be an Entity, so regions, closed curves and other
                            // entity types can all be passed to CreateSweptSolid.
                            if (database.TryGetObjectId(hdl, out id))
                            {
                                DBObject obj2 = trans.GetObject(id, OpenMode.ForWrite);
                                if (obj2 is Entity)
                                {
                                    Entity profileCurve = (Entity)obj2;
                                    Solid3d pSolid = new Solid3d();
                                    sOptsB.ToSweepOptions();
                                    TestCore.WriteLine("Sweep hdl = {0}, path hdl = {1}", hdl, hdlPath);
                                    // The solid is built before it is appended. If
                                    // CreateSweptSolid throws (for example with a modeling
                                    // failure), nothing is added and the exception reaches the
                                    // caller's catch, if there is one.
                                    pSolid.CreateSweptSolid(profileCurve, pathCurve, sOptsB.ToSweepOptions());
                                    btr.AppendEntity(pSolid);
                                    trans.AddNewlyCreatedDBObject(pSolid, true);
                                    // The transform is applied after the solid joins the database.
                                    // The sweep is computed at the profile's real position and
                                    // only then shifted, so the geometry matches an untransformed
                                    // sweep. For example, Displacement(60,0,-20) moves the result
                                    // 60 units along X and 20 down along Z.
                                    pSolid.TransformBy(trMat);
        
                                    // The path is cloned and filled with CopyFrom. The copy is
                                    // appended as a new entity and moved by the same matrix as the
                                    // solid, so the two stay lined up.
                                    Curve newPath = (Curve)pathCurve.Clone();
                                    newPath.CopyFrom(pathCurve);
                                    btr.AppendEntity(newPath);
                                    trans.AddNewlyCreatedDBObject(newPath, true);
                                    newPath.TransformBy(trMat);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if (btr != null)
                        btr.Dispose();
                }
                trans.Commit();
            }
        }

        /// <summary>
        /// Sets up one sweep with the profile aligned to the path, plus the given scale factor,
        /// twist angle and bank flag, and moves the result by vecMove. Nothing catches exceptions
        /// here, so a modeling failure stops the calling test.
        /// </summary>
        void SweepAlongPath_12054(Database database, Handle hdlSwp, Handle hdlPath, double dScaleFactor, double dTwistAngle, bool bBank
                                                                                                    , Geometry.Vector3d vecMove)
        {
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                BlockTableRecord btr = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                try
                {
                    SweepOptionsBuilder sOptsB = new SweepOptionsBuilder();
                    sOptsB.Align = SweepOptionsAlignOption.AlignSweepEntityToPath;
                    sOptsB.ScaleFactor = dScaleFactor;
                    sOptsB.TwistAngle = dTwistAngle;
                    sOptsB.Bank = bBank;

                    // The move vector is turned into a pure translation matrix, so CreateSweep
                    // only shifts the new solid and the path copy and never rotates or scales
                    // them.
                    CreateSweep(database, hdlSwp, hdlPath, sOptsB, Geometry.Matrix3d.Displacement(vecMove));
                }
                finally
                {
                    if (btr != null)
                        btr.Dispose();
                }
                trans.Commit();
            }
        }
        
        /// <summary>
        /// Runs three batches of aligned sweeps, each in a fresh database saved to its own file.
        /// Every call moves its result to a separate spot so all combinations can be checked side
        /// by side in the saved drawings.
        /// </summary>
        private void SweepAlongPath_12054_Test()
        {
            if (TestAux.CheckSpaModeler())
            {
                string str = this.GetFileForRead(@"SweepOptionsTest.dwg", "*.dwg");
                using (Database db = CreateDatabase(false))
                {
                    db.ReadDwgFile(@str, FileOpenMode.OpenForReadAndAllShare, false, "");

                    // Profile 0x9D is swept along path 0x9B, then along 0x9C with every mix of
                    // scale factor 1 or 2 and twist 0 or 2. Unbanked results go to X=60 and banked
                    // ones to X=90. Each scale and twist pair drops 20 units in Z, from 0 down to
                    // -60.
                    SweepAlongPath_12054(db, new Handle(0x9D), new Handle(0x9B), 1, 0, false, new Geometry.Vector3d(60, 0, 0));
                    SweepAlongPath_12054(db, new Handle(0x9D), new Handle(0x9B), 1, 0, true, new Geometry.Vector3d(90, 0, 0));
                    SweepAlongPath_12054(db, new Handle(0x9D), new Handle(0x9C), 2, 0, false, new Geometry.Vector3d(60, 0, -20));
                    SweepAlongPath_12054(db, new Handle(0x9D), new Handle(0x9C), 2, 0, true, new Geometry.Vector3d(90, 0, -20));
                    SweepAlongPath_12054(db, new Handle(0x9D), new Handle(0x9C), 1, 2, false, new Geometry.Vector3d(60, 0, -40));
                    SweepAlongPath_12054(db, new Handle(0x9D), new Handle(0x9C), 1, 2, true, new Geometry.Vector3d(90, 0, -40));
                    SweepAlongPath_12054(db, new Handle(0x9D), new Handle(0x9C), 2, 2, false, new Geometry.Vector3d(60, 0, -60));
                    SweepAlongPath_12054(db, new Handle(0x9D), new Handle(0x9C), 2, 2, true, new Geometry.Vector3d(90, 0, -60));

                    SaveAs(db, string.Format("SweepAlongPath_12054_"));
                }

                // The second batch uses another drawing. Profiles 0x122, 0x9D, 0x13F and 0x145 are
                // each swept along 0x9C with scale 2, unbanked at X=60 and banked at X=90.
                str = this.GetFileForRead(@"SweepScaleTest.dwg", "*.dwg");
                using (Database db = CreateDatabase(false))
                {
                    db.ReadDwgFile(@str, FileOpenMode.OpenForReadAndAllShare, false, "");

                    SweepAlongPath_12054(db, new Handle(0x122), new Handle(0x9C), 2, 0, false, new Geometry.Vector3d(60, 0, 0));
                    SweepAlongPath_12054(db, new Handle(0x122), new Handle(0x9C), 2, 0, true, new Geometry.Vector3d(90, 0, 0));

                    SweepAlongPath_12054(db, new Handle(0x9D), new Handle(0x9C), 2, 0, false, new Geometry.Vector3d(60, 0, -20));
                    SweepAlongPath_12054(db, new Handle(0x9D), new Handle(0x9C), 2, 0, true, new Geometry.Vector3d(90, 0, -20));

                    SweepAlongPath_12054(db, new Handle(0x13F), new Handle(0x9C), 2, 0, false, new Geometry.Vector3d(60, 0, -40));
                    SweepAlongPath_12054(db, new Handle(0x13F), new Handle(0x9C), 2, 0, true, new Geometry.Vector3d(90, 0, -40));

                    SweepAlongPath_12054(db, new Handle(0x145), new Handle(0x9C), 2, 0, false, new Geometry.Vector3d(60, 0, -60));
                    SweepAlongPath_12054(db, new Handle(0x145), new Handle(0x9C), 2, 0, true, new Geometry.Vector3d(90, 0, -60));

                    // The Sweep_Scalefactor calls set one column per alignment mode: X=80 no
                    // alignment, 100 align to path, 120 move profile to path, 140 move path to
                    // profile. Rows are by profile: 0x145 at Z=0, 0x9D at -20, 0x13F at -40, 0x122
                    // at -60. The empty last argument means no exception is expected.
                    Sweep_Scalefactor(db, new Handle(0x145), new Handle(0x9C), 2, SweepOptionsAlignOption.NoAlignment, new Geometry.Vector3d(80, 0, 0), "");
                    Sweep_Scalefactor(db, new Handle(0x145), new Handle(0x9C), 2, SweepOptionsAlignOption.AlignSweepEntityToPath, new Geometry.Vector3d(100, 0, 0), "");
                    Sweep_Scalefactor(db, new Handle(0x9D), new Handle(0x9C), 2, SweepOptionsAlignOption.AlignSweepEntityToPath, new Geometry.Vector3d(100, 0, -20), "");
                    Sweep_Scalefactor(db, new Handle(0x13F), new Handle(0x9C), 2, SweepOptionsAlignOption.AlignSweepEntityToPath, new Geometry.Vector3d(100, 0, -40), "");
                    Sweep_Scalefactor(db, new Handle(0x122), new Handle(0x9C), 2, SweepOptionsAlignOption.AlignSweepEntityToPath, new Geometry.Vector3d(100, 0, -60), "");
                    Sweep_Scalefactor(db, new Handle(0x145), new Handle(0x9C), 2, SweepOptionsAlignOption.TranslateSweepEntityToPath, new Geometry.Vector3d(120, 0, 0), "");
                    Sweep_Scalefactor(db, new Handle(0x13F), new Handle(0x9C), 2, SweepOptionsAlignOption.TranslateSweepEntityToPath, new Geometry.Vector3d(120, 0, -40), "");
                    Sweep_Scalefactor(db, new Handle(0x122), new Handle(0x9C), 2, SweepOptionsAlignOption.TranslateSweepEntityToPath, new Geometry.Vector3d(120, 0, -60), "");
                    Sweep_Scalefactor(db, new Handle(0x145), new Handle(0x9C), 2, SweepOptionsAlignOption.TranslatePathToSweepEntity, new Geometry.Vector3d(140, 0, 0), "");
                    Sweep_Scalefactor(db, new Handle(0x13F), new Handle(0x9C), 2, SweepOptionsAlignOption.TranslatePathToSweepEntity, new Geometry.Vector3d(140, 0, -40), "");
                    Sweep_Scalefactor(db, new Handle(0x122), new Handle(0x9C), 2, SweepOptionsAlignOption.TranslatePathToSweepEntity, new Geometry.Vector3d(140, 0, -60), "");

                    SaveAs(db, string.Format("SweepScale_12054_"));
                }

                // The third batch reads the same SweepScaleTest.dwg again into a new database. The
                // twist results therefore start from the untouched source and go into a separate
                // output file.
                using (Database db = CreateDatabase(false))
                {
                    db.ReadDwgFile(@str, FileOpenMode.OpenForReadAndAllShare, false, "");

                    // The twist calls use the same columns and rows as the scale calls. One extra
                    // column at X=160 repeats the align-to-path case with twist -2 to check a
                    // negative twist.
                    double angle = 4;
                    SweepOptionsAlignOption align = SweepOptionsAlignOption.NoAlignment;
                    Sweep_Twist(db, new Handle(0x9D), new Handle(0x9C), angle, align, new Geometry.Vector3d(80, 0, -20), "");
                    Sweep_Twist(db, new Handle(0x13F), new Handle(0x9C), angle, align, new Geometry.Vector3d(80, 0, -40), "");
                    Sweep_Twist(db, new Handle(0x122), new Handle(0x9C), angle, align, new Geometry.Vector3d(80, 0, -60), "");

                    align = SweepOptionsAlignOption.AlignSweepEntityToPath;
                    Sweep_Twist(db, new Handle(0x145), new Handle(0x9C), angle, align, new Geometry.Vector3d(100, 0, 0), "");
                    Sweep_Twist(db, new Handle(0x9D), new Handle(0x9C), angle, align, new Geometry.Vector3d(100, 0, -20), "");
                    Sweep_Twist(db, new Handle(0x13F), new Handle(0x9C), angle, align, new Geometry.Vector3d(100, 0, -40), "");
                    Sweep_Twist(db, new Handle(0x122), new Handle(0x9C), angle, align, new Geometry.Vector3d(100, 0, -60), "");

                    angle = -2;
                    Sweep_Twist(db, new Handle(0x145), new Handle(0x9C), angle, align, new Geometry.Vector3d(160, 0, 0), "");
                    Sweep_Twist(db, new Handle(0x9D), new Handle(0x9C), angle, align, new Geometry.Vector3d(160, 0, -20), "");
                    Sweep_Twist(db, new Handle(0x13F), new Handle(0x9C), angle, align, new Geometry.Vector3d(160, 0, -40), "");
                    Sweep_Twist(db, new Handle(0x122), new Handle(0x9C), angle, align, new Geometry.Vector3d(160, 0, -60), "");

                    angle = 4;
                    align = SweepOptionsAlignOption.TranslateSweepEntityToPath;
                    Sweep_Twist(db, new Handle(0x145), new Handle(0x9C), angle, align, new Geometry.Vector3d(120, 0, 0), "");
                    Sweep_Twist(db, new Handle(0x9D), new Handle(0x9C), angle, align, new Geometry.Vector3d(120, 0, -20), "");
                    Sweep_Twist(db, new Handle(0x13F), new Handle(0x9C), angle, align, new Geometry.Vector3d(120, 0, -40), "");
                    Sweep_Twist(db, new Handle(0x122), new Handle(0x9C), angle, align, new Geometry.Vector3d(120, 0, -60), "");

                    align = SweepOptionsAlignOption.TranslatePathToSweepEntity;
                    Sweep_Twist(db, new Handle(0x145), new Handle(0x9C), angle, align, new Geometry.Vector3d(140, 0, 0), "");
                    Sweep_Twist(db, new Handle(0x9D), new Handle(0x9C), angle, align, new Geometry.Vector3d(140, 0, -20), "");
                    Sweep_Twist(db, new Handle(0x13F), new Handle(0x9C), angle, align, new Geometry.Vector3d(140, 0, -40), "");
                    Sweep_Twist(db, new Handle(0x122), new Handle(0x9C), angle, align, new Geometry.Vector3d(140, 0, -60), "");

                    SaveAs(db, string.Format("SweepTwistAngle_12054_"));
                }
            }
        }

        /// <summary>
        /// Sweeps with only the alignment mode and scale factor set, and checks the outcome against
        /// strAssert. An empty strAssert means the sweep must succeed. Any other value is the
        /// exception message the sweep must throw.
        /// </summary>
        void Sweep_Scalefactor(Database database, Handle hdlSwp, Handle hdlPath, double dScaleFactor, SweepOptionsAlignOption align
                                                                            , Geometry.Vector3d vecMove, string strAssert)
        {
            // failed starts true only when no exception is expected. Example: strAssert "" with no
            // exception gives Assert(true) at the end. strAssert "eGeneralModelingFailure" with no
            // exception leaves failed false, so the final Assert fails. If that message is thrown,
            // the catch asserts the match and sets failed true.
            bool failed = (strAssert == "") ? true : false; 
            try
            {
                // The catch is outside this using block. An exception from CreateSweep disposes
                // this transaction without Commit, so nothing from the failed sweep is kept.
                using (Transaction trans = database.TransactionManager.StartTransaction())
                {
                    BlockTableRecord btr = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                    try
                    {
                        SweepOptionsBuilder sOptsB = new SweepOptionsBuilder();
                        sOptsB.Align = align;
                        sOptsB.ScaleFactor = dScaleFactor;
                        CreateSweep(database, hdlSwp, hdlPath, sOptsB, Geometry.Matrix3d.Displacement(vecMove));
                    }
                    finally
                    {
                        if (btr != null)
                            btr.Dispose();
                    }
                    trans.Commit();
                }
            }
            catch (System.Exception ex)
            {
                TestCore.WriteLine("Handle - {0} Exception - {1}", hdlSwp, ex.Message);
                // With an empty strAssert, any thrown exception has a non-empty message here, so
                // this Assert reports the unexpected failure.
                Assert(ex.Message == strAssert);
                failed = true;
            }
            Assert(failed);
        }

        /// <summary>
        /// Works like Sweep_Scalefactor, with the same strAssert rules and failed flag. The only
        /// difference is that it sets the twist angle and leaves the scale factor at the builder's
        /// default.
        /// </summary>
        void Sweep_Twist(Database database, Handle hdlSwp, Handle hdlPath, double dTwistAngle, SweepOptionsAlignOption align
                                                                            , Geometry.Vector3d vecMove, string strAssert)
        {
            bool failed = (strAssert == "") ? true : false;
            try
            {
                using (Transaction trans = database.TransactionManager.StartTransaction())
                {
                    BlockTableRecord btr = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                    try
                    {
                        SweepOptionsBuilder sOptsB = new SweepOptionsBuilder();
                        sOptsB.Align = align;
                        sOptsB.TwistAngle = dTwistAngle;
                        CreateSweep(database, hdlSwp, hdlPath, sOptsB, Geometry.Matrix3d.Displacement(vecMove));
                    }
                    finally
                    {
                        if (btr != null)
                            btr.Dispose();
                    }
                    trans.Commit();
                }
            }
            catch (System.Exception ex)
            {
                TestCore.WriteLine("Handle - {0} Exception - {1}", hdlSwp, ex.Message);
                Assert(ex.Message == strAssert);
                failed = true;
            }
            Assert(failed);
        }

        /// <summary>
        /// Sweeps with only the alignment mode and bank flag set. Unlike the scale and twist
        /// helpers, it makes no assertion. An exception is written to the log with the profile
        /// handle and the run goes on, so strAssert only shows the outcome the caller expects.
        /// </summary>
        void Sweep_Bank(Database database, Handle hdlSwp, Handle hdlPath, bool bBank
                                                        , SweepOptionsAlignOption align, Geometry.Vector3d vecMove, string strAssert)
        {
            try
            {
                using (Transaction trans = database.TransactionManager.StartTransaction())
                {
                    BlockTableRecord btr = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                    try
                    {
                        SweepOptionsBuilder sOptsB = new SweepOptionsBuilder();
                        sOptsB.Align = align;
                        sOptsB.Bank = bBank;
                        CreateSweep(database, hdlSwp, hdlPath, sOptsB, Geometry.Matrix3d.Displacement(vecMove));
                    }
                    finally
                    {
                        if (btr != null)
                            btr.Dispose();
                    }
                    trans.Commit();
                }
            }
            catch (System.Exception ex)
            {
                // Because the exception is caught here, a failed bank sweep does not stop the
                // remaining calls or the final SaveAs in the calling test.
                TestCore.WriteLine("Handle - {0} Exception - {1}", hdlSwp, ex.Message);
            }
        }

        /// <summary>
        /// The SweepAlongPath_Bank_12054_Test
        /// </summary>
        private void SweepAlongPath_Bank_12054_Test()
        {
            // Banked sweeps of profiles 0x9D, 0x105, 0x10B and 0x111 along paths 0x9B and 0x9C
            // under all four alignment modes, with bank always true. Each mode gets two X columns,
            // one per path: 80/100, 120/140, 160/180, 200/220. Rows go down 20 in Z per profile.
            if (TestAux.CheckSpaModeler())
            {
                string str = this.GetFileForRead(@"SweepBankTest.dwg", "*.dwg");
                using (Database db = CreateDatabase(false))
                {
                    db.ReadDwgFile(@str, FileOpenMode.OpenForReadAndAllShare, false, "");

                    SweepOptionsAlignOption align = SweepOptionsAlignOption.NoAlignment;
                    Sweep_Bank(db, new Handle(0x9D), new Handle(0x9B), true, align, new Geometry.Vector3d(80, 0, 0), "");
                    // The eGeneralModelingFailure arguments mark the cases expected to throw.
                    // Sweep_Bank only logs exceptions, so these cases show up as log lines, not
                    // test failures.
                    Sweep_Bank(db, new Handle(0x105), new Handle(0x9B), true, align, new Geometry.Vector3d(80, 0, -20), "eGeneralModelingFailure");
                    Sweep_Bank(db, new Handle(0x10B), new Handle(0x9B), true, align, new Geometry.Vector3d(80, 0, -40), "eGeneralModelingFailure");
                    Sweep_Bank(db, new Handle(0x111), new Handle(0x9B), true, align, new Geometry.Vector3d(80, 0, -60), "");
                    Sweep_Bank(db, new Handle(0x9D), new Handle(0x9C), true, align, new Geometry.Vector3d(100, 0, 0), "eGeneralModelingFailure");
                    Sweep_Bank(db, new Handle(0x105), new Handle(0x9C), true, align, new Geometry.Vector3d(100, 0, -20), "");
                    Sweep_Bank(db, new Handle(0x10B), new Handle(0x9C), true, align, new Geometry.Vector3d(100, 0, -40), "");
                    Sweep_Bank(db, new Handle(0x111), new Handle(0x9C), true, align, new Geometry.Vector3d(100, 0, -60), "");

                    align = SweepOptionsAlignOption.AlignSweepEntityToPath;
                    Sweep_Bank(db, new Handle(0x9D), new Handle(0x9B), true, align, new Geometry.Vector3d(120, 0, 0), "");
                    Sweep_Bank(db, new Handle(0x105), new Handle(0x9B), true, align, new Geometry.Vector3d(120, 0, -20), "");
                    Sweep_Bank(db, new Handle(0x10B), new Handle(0x9B), true, align, new Geometry.Vector3d(120, 0, -40), "");
                    Sweep_Bank(db, new Handle(0x111), new Handle(0x9B), true, align, new Geometry.Vector3d(120, 0, -60), "");
                    Sweep_Bank(db, new Handle(0x9D), new Handle(0x9C), true, align, new Geometry.Vector3d(140, 0, 0), "");
                    Sweep_Bank(db, new Handle(0x105), new Handle(0x9C), true, align, new Geometry.Vector3d(140, 0, -20), "");
                    Sweep_Bank(db, new Handle(0x10B), new Handle(0x9C), true, align, new Geometry.Vector3d(140, 0, -40), "");
                    Sweep_Bank(db, new Handle(0x111), new Handle(0x9C), true, align, new Geometry.Vector3d(140, 0, -60), "");

                    align = SweepOptionsAlignOption.TranslateSweepEntityToPath;
                    Sweep_Bank(db, new Handle(0x9D), new Handle(0x9B), true, align, new Geometry.Vector3d(160, 0, 0), "");
                    Sweep_Bank(db, new Handle(0x105), new Handle(0x9B), true, align, new Geometry.Vector3d(160, 0, -20), "");
                    Sweep_Bank(db, new Handle(0x10B), new Handle(0x9B), true, align, new Geometry.Vector3d(160, 0, -40), "");
                    Sweep_Bank(db, new Handle(0x111), new Handle(0x9B), true, align, new Geometry.Vector3d(160, 0, -60), "");
                    Sweep_Bank(db, new Handle(0x9D), new Handle(0x9C), true, align, new Geometry.Vector3d(180, 0, 0), "eGeneralModelingFailure");
                    Sweep_Bank(db, new Handle(0x105), new Handle(0x9C), true, align, new Geometry.Vector3d(180, 0, -20), "");
                    Sweep_Bank(db, new Handle(0x10B), new Handle(0x9C), true, align, new Geometry.Vector3d(180, 0, -40), "");
                    Sweep_Bank(db, new Handle(0x111), new Handle(0x9C), true, align, new Geometry.Vector3d(180, 0, -60), "");

                    align = SweepOptionsAlignOption.TranslatePathToSweepEntity;
                    Sweep_Bank(db, new Handle(0x9D), new Handle(0x9B), true, align, new Geometry.Vector3d(200, 0, 0), "");
                    Sweep_Bank(db, new Handle(0x105), new Handle(0x9B), true, align, new Geometry.Vector3d(200, 0, -20), "");
                    Sweep_Bank(db, new Handle(0x10B), new Handle(0x9B), true, align, new Geometry.Vector3d(200, 0, -40), "");
                    Sweep_Bank(db, new Handle(0x111), new Handle(0x9B), true, align, new Geometry.Vector3d(200, 0, -60), "");
                    Sweep_Bank(db, new Handle(0x9D), new Handle(0x9C), true, align, new Geometry.Vector3d(220, 0, 0), "eGeneralModelingFailure");
                    Sweep_Bank(db, new Handle(0x105), new Handle(0x9C), true, align, new Geometry.Vector3d(220, 0, -20), "");
                    Sweep_Bank(db, new Handle(0x10B), new Handle(0x9C), true, align, new Geometry.Vector3d(220, 0, -40), "");
                    Sweep_Bank(db, new Handle(0x111), new Handle(0x9C), true, align, new Geometry.Vector3d(220, 0, -60), "");

                    // All successful banked sweeps and their path copies are saved together in one
                    // output drawing.
                    SaveAs(db, string.Format("SweepBank_12054_"));
                }
            }
        }
    }
}
