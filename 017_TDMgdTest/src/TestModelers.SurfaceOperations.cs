/*
 * Exercises surface and solid modelling operations on drawings read from test DWG files. These
 * cover trimming a surface with a curve, default sweep option values, surface and region perimeter
 * and area, Boolean subtraction of a surface or solid from a surface, and extruding solid faces
 * along a path. Each *_Test method loads a fresh database through GetFileForRead and
 * CreateDatabase, finds entities by fixed handles, and passes them to a worker method that opens
 * its own transaction. Workers that create geometry commit so that SaveAs writes the results,
 * while the perimeter check aborts because it only reads. Workers gated on TestAux.CheckSpaModeler
 * do nothing when it returns false, so those tests then assert nothing.
 */
using System;

namespace TD_MgdTest
{
    partial class TestModelers : TestCore
    {
        /// <summary>
        /// Trims the surface found by hdlSurf using the curve found by hdlCurve, passing pickPoint
        /// and viewVector through to Surface.TrimSurface. If either handle does not resolve in this
        /// database, no trim is attempted and the empty transaction is still committed. An
        /// exception from TrimSurface leaves the using block without Commit, so the transaction is
        /// disposed uncommitted and the exception reaches the caller.
        /// </summary>
        private void TrimSurface(Teigha.DatabaseServices.Database database,Teigha.DatabaseServices.Handle hdlSurf,
                                            Teigha.DatabaseServices.Handle hdlCurve,
                                            Teigha.Geometry.Point3d pickPoint,Teigha.Geometry.Vector3d viewVector)
        {
            using (Teigha.DatabaseServices.Transaction trans = database.TransactionManager.StartTransaction())
            {
                // Both lookups must succeed. Because && stops at the first failure, curvID is only
                // read when both handles resolved.
                if (database.TryGetObjectId(hdlSurf, out Teigha.DatabaseServices.ObjectId surfID) &&
                   database.TryGetObjectId(hdlCurve, out Teigha.DatabaseServices.ObjectId curvID) )
                {
                    // This collection is passed to TrimSurface empty. Only the curve goes into the
                    // collection named doNotTrim. The view direction is supplied twice: inside a
                    // one-element vector collection and as a separate argument.
                    Teigha.DatabaseServices.ObjectIdCollection surfBoundEdges = new Teigha.DatabaseServices.ObjectIdCollection();
                    Teigha.DatabaseServices.ObjectIdCollection doNotTrim = new Teigha.DatabaseServices.ObjectIdCollection();
                    Teigha.Geometry.Vector3dCollection verctoreColl = new Teigha.Geometry.Vector3dCollection();
                    verctoreColl.Add(viewVector);
                    doNotTrim.Add(curvID);
                    // Both flags are fixed to false for every trim in this file.
                    bool bNoMultiple = false;
                    bool bSkipHidden = false;
                    Teigha.DatabaseServices.Surface.TrimSurface(surfID,surfBoundEdges,doNotTrim,verctoreColl,pickPoint,
                                            viewVector,bNoMultiple,bSkipHidden);
                }
                // Committing after the static call keeps its changes in the database, so the
                // caller's SaveAs writes the trimmed surface.
                trans.Commit();
            }
        }
        /// <summary>
        /// Reads TrimSurf.dwg into a new database on every call, so each trim starts from the
        /// unmodified file rather than from a previous call's result. The cutting curve (handle
        /// 467) and the pick point (11,23,12) are fixed; only the surface handle, output name and
        /// view vector vary. If the trim throws, SaveAs is skipped and the using block disposes the
        /// database.
        /// </summary>
        private void TrimSurfaceSave(Teigha.DatabaseServices.Handle hdlSurf,string strSave, Teigha.Geometry.Vector3d viewVector)
        {
            string strFile = GetFileForRead("TrimSurf.dwg", "*.dwg");
            using (Teigha.DatabaseServices.Database database = CreateDatabase(false, false))
            {
                // Opened for read with all sharing allowed. The changes stay in memory, and SaveAs
                // writes them under a new name.
                database.ReadDwgFile(strFile, Teigha.DatabaseServices.FileOpenMode.OpenForReadAndAllShare, false, "");
                TrimSurface(database, hdlSurf, new Teigha.DatabaseServices.Handle(467),
                                                new Teigha.Geometry.Point3d(11,23,12), viewVector);
                SaveAs(database, strSave);
            }
        }
        /// <summary>
        /// Trims the surfaces at handles 466, 491, 508, 523 and 468, each on its own fresh copy of
        /// the drawing. For calls inside try blocks, the catch asserts the exact error text. An
        /// exception with any other message fails the assertion, and a call that does not throw
        /// reaches no assertion.
        /// </summary>
        private void TrimSurface_12123_Test()
        {
            TrimSurfaceSave(new Teigha.DatabaseServices.
                Handle(466), "TrimSurf1_12123_",-Teigha.Geometry.Vector3d.YAxis);
            // If surface 491 viewed along -Y throws, the message must be eUnableToTrimSurface. The
            // next call trims the same surface along +Y with the same output name.
            try
            {
                TrimSurfaceSave(new Teigha.DatabaseServices.
                Handle(491), "TrimSurf2_12123_", -Teigha.Geometry.Vector3d.YAxis);
            }
            catch (System.Exception ex)
            {
                Assert(ex.Message == "eUnableToTrimSurface");
            }
            

            TrimSurfaceSave(new Teigha.DatabaseServices.
                Handle(491), "TrimSurf2_12123_", Teigha.Geometry.Vector3d.YAxis);
            TrimSurfaceSave(new Teigha.DatabaseServices.
                Handle(508), "TrimSurf3_12123_", Teigha.Geometry.Vector3d.YAxis);
            // If handles 523 and 468, saved under SubD and Solid3d names, throw, the message must
            // be eInvalidInput.
            try
            {
                TrimSurfaceSave(new Teigha.DatabaseServices.
                            Handle(523), "TrimSurfSubD_12123_", -Teigha.Geometry.Vector3d.YAxis);
            }
            catch (System.Exception ex)
            {
                Assert(ex.Message == "eInvalidInput");

            }
            try
            {
                TrimSurfaceSave(new Teigha.DatabaseServices.
                    Handle(468), "TrimSurfSolid3d_12123_", -Teigha.Geometry.Vector3d.YAxis);
            }
            catch (System.Exception ex)
            {
                Assert(ex.Message == "eInvalidInput");
            }
        }

        /// <summary>
        /// Writes each SweepOptions property listed here to the test output, one line each, so a
        /// failing default check can be compared with the printed value.
        /// </summary>
        private void PrintSweepOptions(Teigha.DatabaseServices.SweepOptions swOpt)
        {
            WriteLine("SweepOptions.Align = {0}", swOpt.Align);
            WriteLine("SweepOptions.AlignAngle = {0}", swOpt.AlignAngle);
            WriteLine("SweepOptions.AlignStart = {0}", swOpt.AlignStart);
            WriteLine("SweepOptions.Bank = {0}", swOpt.Bank);
            WriteLine("SweepOptions.BasePoint = {0}", swOpt.BasePoint);
            WriteLine("SweepOptions.CheckIntersections = {0}", swOpt.CheckIntersections);
            WriteLine("SweepOptions.DraftAngle = {0}", swOpt.DraftAngle);
            WriteLine("SweepOptions.EndDraftDist = {0}", swOpt.EndDraftDist);
            WriteLine("SweepOptions.ScaleFactor = {0}", swOpt.ScaleFactor);
            WriteLine("SweepOptions.StartDraftDist = {0}", swOpt.StartDraftDist);
            WriteLine("SweepOptions.TwistAngle = {0}", swOpt.TwistAngle);
        }
        /// <summary>
        /// A newly constructed SweepOptions must carry these defaults: no alignment, align at
        /// start, no banking, origin base point, intersection checking on, scale 1, and all angles
        /// and draft distances 0. Printing comes first, so the values appear in the output before
        /// any assertion runs.
        /// </summary>
        private void SweepOptionsDefaultTest()
        {
            Teigha.DatabaseServices.SweepOptions swOpt=new Teigha.DatabaseServices.SweepOptions();
            PrintSweepOptions(swOpt);
            Assert(swOpt.Align == Teigha.DatabaseServices.
                            SweepOptionsAlignOption.NoAlignment);
            Assert(0 == swOpt.AlignAngle);
            Assert(swOpt.AlignStart == true);
            Assert(swOpt.Bank == false);
            Assert(Teigha.Geometry.Point3d.Origin == swOpt.BasePoint);
            Assert(swOpt.CheckIntersections == true);
            Assert(0 == swOpt.DraftAngle);
            Assert(0 == swOpt.EndDraftDist);
            Assert(1 == swOpt.ScaleFactor);
            Assert(0 == swOpt.StartDraftDist);
            Assert(0 == swOpt.TwistAngle);
        }

        /// <summary>
        /// Compares the perimeter of the entity at hdl with expected values, and for regions also
        /// the area. It returns without checking anything when TestAux.CheckSpaModeler is false. A
        /// handle that does not resolve, or an entity that is neither a Surface nor a Region, also
        /// passes without any assertion.
        /// </summary>
        private void CheckPerimeter(Teigha.DatabaseServices.Database db, Teigha.DatabaseServices.Handle hdl,
                                        double dPerimeter, double dArea)
        {
            if (TestAux.CheckSpaModeler())
            {
                using (Teigha.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // The current space is opened for read only; nothing in this method writes to
                    // it.
                    using (Teigha.DatabaseServices.BlockTableRecord space = (Teigha.DatabaseServices.BlockTableRecord)db.CurrentSpaceId.
                                                                    GetObject(Teigha.DatabaseServices.OpenMode.ForRead))
                    {
                        if (db.TryGetObjectId(hdl, out Teigha.DatabaseServices.ObjectId id))
                        {
                            using (Teigha.DatabaseServices.DBObject obj = tr.GetObject(id,
                                                                        Teigha.DatabaseServices.OpenMode.ForRead))
                            {
                                // Surfaces are checked on perimeter only, with a tolerance of
                                // 1e-5. Their area from GetArea is printed but not compared, so
                                // dArea has no effect for surfaces.
                                if (obj is Teigha.DatabaseServices.Surface)
                                {
                                    Teigha.DatabaseServices.Surface surf = (Teigha.DatabaseServices.Surface)obj;
                                    double dSPerimeter = surf.Perimeter;
                                    double dSArea = surf.GetArea();
                                    WriteLine("Surface Type - {0} Hdl-{1}, P-{2}, S-{3} ",
                                        surf.GetType(), surf.Handle, dSPerimeter, dSArea);
                                    // The check passes only when the value is strictly within
                                    // 0.00001 of the expected one. For an expected
                                    // 2224.45646492446, the accepted open range is
                                    // 2224.45645492446 to 2224.45647492446.
                                    Assert((dPerimeter - 0.00001 < dSPerimeter  && dSPerimeter < dPerimeter + 0.00001));
                                }
                                else if (obj is Teigha.DatabaseServices.Region rg)
                                {
                                    double dRPerimeter = rg.Perimeter;
                                    double dRArea = rg.Area;
                                    WriteLine("Region Type - {0} Hdl-{1}, P-{2}, S-{3} ",
                                        rg.GetType(), rg.Handle, dRPerimeter, dRArea);
                                    // Regions use a tighter tolerance of 1e-8 and check both
                                    // perimeter and area. The area test is written with dRArea as
                                    // its centre, which gives the same symmetric range.
                                    Assert((dPerimeter - 0.00000001 < dRPerimeter && dRPerimeter < dPerimeter + 0.00000001));
                                    Assert((dRArea - 0.00000001 < dArea && dArea < dRArea + 0.00000001));
                                }
                            }
                        }
                    }
                    // Nothing was changed, so the transaction is aborted instead of committed.
                    tr.Abort(); //do not need to save 
                }
            }
        }
        /// <summary>
        /// Checks fifteen entities of SurfacePerimeter.dwg against stored perimeter and area pairs.
        /// Handles 585 and 636 expect the same pair, as do 596 and 606. The file is opened
        /// read-share and never saved.
        /// </summary>
        private void SurfacePerimeter_12147_Test()
        {
            string strFile = GetFileForRead("SurfacePerimeter.dwg", "*.dwg");
            using (Teigha.DatabaseServices.Database database = CreateDatabase(false, false))
            {
                database.ReadDwgFile(strFile, Teigha.DatabaseServices.FileOpenMode.OpenForReadAndAllShare, false, "");
                CheckPerimeter(database, new Teigha.DatabaseServices.Handle(584), 2224.45646492446, 393765.767077574);
                CheckPerimeter(database, new Teigha.DatabaseServices.Handle(585), 4221.46204633007, 614977.131098759);
                CheckPerimeter(database, new Teigha.DatabaseServices.Handle(587),3368.68381118802,664486.552162304);
                CheckPerimeter(database, new Teigha.DatabaseServices.Handle(596),5593.14027611247,1.05825231923988e+06);
                CheckPerimeter(database, new Teigha.DatabaseServices.Handle(606), 5593.14027611247,1.05825231923988e+06 );
                CheckPerimeter(database, new Teigha.DatabaseServices.Handle(607), 9039.49762090371,1.24059376786003e+07);
                CheckPerimeter(database, new Teigha.DatabaseServices.Handle(622),8666.55073204756,1.08612004839671e+07);
                CheckPerimeter(database, new Teigha.DatabaseServices.Handle(636), 4221.46204633007, 614977.131098759);
                CheckPerimeter(database, new Teigha.DatabaseServices.Handle(644),15048.3731220515,2.57425420520063e+06 );
                CheckPerimeter(database, new Teigha.DatabaseServices.Handle(661), 8089.77404781881 ,6.28793529234174e+06);
                CheckPerimeter(database, new Teigha.DatabaseServices.Handle(669) ,51977.2843005382, 9.45907090590095e+06);
                CheckPerimeter(database, new Teigha.DatabaseServices.Handle(690), 10814.0038805572,1.44476246304031e+07);
                CheckPerimeter(database, new Teigha.DatabaseServices.Handle(710), 2995.22083602669, 1.025851029291e+06);
                CheckPerimeter(database, new Teigha.DatabaseServices.Handle(724), 18636.8037644888,1.71689680837747e+07);
                CheckPerimeter(database, new Teigha.DatabaseServices.Handle(735), 18640.8986506327,1.71896086670398e+07);
                

            }

        }
        /// <summary>
        /// Subtracts the surface at hdl2 from the surface at hdl1. When BooleanSubtract returns a
        /// result, it adds that result to the current space and moves it by trMat. Both objects are
        /// opened for write, and the id variable is reused for the second lookup. If either handle
        /// is missing or either object is not a Surface, nothing is created, and nothing at all is
        /// done when TestAux.CheckSpaModeler is false.
        /// </summary>
        private void Surface_BooleanSubtract_Surfaces(Teigha.DatabaseServices.Database db, Teigha.DatabaseServices.Handle hdl1,
                Teigha.DatabaseServices.Handle hdl2, Teigha.Geometry.Matrix3d trMat,bool bShouldBeNull)
        {
            if (TestAux.CheckSpaModeler())
            {
                using (Teigha.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
                {
                    using (Teigha.DatabaseServices.BlockTableRecord space = (Teigha.DatabaseServices.BlockTableRecord)db.CurrentSpaceId.
                                                                    GetObject(Teigha.DatabaseServices.OpenMode.ForWrite))
                    {
                        if (db.TryGetObjectId(hdl1, out Teigha.DatabaseServices.ObjectId id))
                        {
                            using (Teigha.DatabaseServices.DBObject obj = tr.GetObject(id,
                                                                        Teigha.DatabaseServices.OpenMode.ForWrite))
                            {
                                if (obj is Teigha.DatabaseServices.Surface && db.TryGetObjectId(hdl2, out id))
                                {
                                    using (Teigha.DatabaseServices.DBObject obj2 = tr.GetObject(id,
                                                                                Teigha.DatabaseServices.OpenMode.ForWrite))
                                    {
                                        if (obj2 is Teigha.DatabaseServices.Surface)
                                        {
                                            Teigha.DatabaseServices.Surface surf = (Teigha.DatabaseServices.Surface)obj;
                                            Teigha.DatabaseServices.Surface surf2 = (Teigha.DatabaseServices.Surface)obj2;
                                            Teigha.DatabaseServices.Surface rr = surf.BooleanSubtract(surf2);
                                            // A null result means the subtraction produced nothing
                                            // to add; only a non-null surface is appended.
                                            if (rr != null)
                                            {
                                                // The new surface is appended to the space and
                                                // registered with the transaction before
                                                // TransformBy. It is therefore a database-resident
                                                // entity when it is moved, and it is kept when the
                                                // transaction commits.
                                                space.AppendEntity(rr);
                                                tr.AddNewlyCreatedDBObject(rr, true);
                                                rr.TransformBy(trMat);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Commit keeps the appended results so the caller's SaveAs writes them.
                    tr.Commit();
                }
            }
        }
        /// <summary>
        /// Runs seven surface subtraction pairs on Surfaces.dwg and saves all results to one file.
        /// The displacement of 4000 units along X places each result beside its operands instead of
        /// on top of them. Surface 586 is the second operand in pair 3 and the first operand in
        /// pair 4, so pair 4 opens it after pair 3's transaction has committed.
        /// </summary>
        private void Surface_BooleanSubtract_12199_Test()
        {
            string strFile = GetFileForRead("Surfaces.dwg", "*.dwg");
            using (Teigha.DatabaseServices.Database database = CreateDatabase(false, false))
            {
                WriteLine("ReadDwgFile");
                WriteLine("{0}",strFile);

                // Opened read-and-write without sharing; the workers append new entities to this
                // database before SaveAs.
                database.ReadDwgFile(strFile, Teigha.DatabaseServices.FileOpenMode.OpenForReadAndWriteNoShare, false, "");

                Teigha.Geometry.Matrix3d mat = Teigha.Geometry.Matrix3d.Displacement(new Teigha.Geometry.Vector3d(4000, 0, 0));

                WriteLine("Surface_BooleanSubtract_Surfaces 1");
                Surface_BooleanSubtract_Surfaces(database, new Teigha.DatabaseServices.Handle(574),
                                                      new Teigha.DatabaseServices.Handle(573), mat,true);
                WriteLine("Surface_BooleanSubtract_Surfaces 2");
                Surface_BooleanSubtract_Surfaces(database, new Teigha.DatabaseServices.Handle(701),
                                                      new Teigha.DatabaseServices.Handle(685), mat,true);
                WriteLine("Surface_BooleanSubtract_Surfaces 3");
                Surface_BooleanSubtract_Surfaces(database, new Teigha.DatabaseServices.Handle(736),
                                                      new Teigha.DatabaseServices.Handle(586), mat,false);
                WriteLine("Surface_BooleanSubtract_Surfaces 4");

                Surface_BooleanSubtract_Surfaces(database, new Teigha.DatabaseServices.Handle(586),
                                                      new Teigha.DatabaseServices.Handle(728), mat, false);
                WriteLine("Surface_BooleanSubtract_Surfaces 5");
                Surface_BooleanSubtract_Surfaces(database, new Teigha.DatabaseServices.Handle(610),
                                                      new Teigha.DatabaseServices.Handle(625), mat,false);
                WriteLine("Surface_BooleanSubtract_Surfaces 6");
                Surface_BooleanSubtract_Surfaces(database, new Teigha.DatabaseServices.Handle(643),
                                                      new Teigha.DatabaseServices.Handle(652), mat,true);
                WriteLine("Surface_BooleanSubtract_Surfaces 7");
                Surface_BooleanSubtract_Surfaces(database, new Teigha.DatabaseServices.Handle(774),
                                                      new Teigha.DatabaseServices.Handle(782), mat,true);

                // Called once after all seven pairs, so the single output file holds every result
                // that was produced.
                SaveAs(database, string.Format("Surface_BooleanSubtract_"));
            }
        }

        /// <summary>
        /// Follows the same flow as Surface_BooleanSubtract_Surfaces, but the second operand must
        /// be a Solid3d. It also asserts that the subtraction result has exactly the geometric
        /// extents of the original surface.
        /// </summary>
        private void Surface_3dSolid_Subtract(Teigha.DatabaseServices.Database db, Teigha.DatabaseServices.Handle hdl1,
                Teigha.DatabaseServices.Handle hdl2, Teigha.Geometry.Matrix3d trMat, bool bShouldBeNull)
        {
            if (TestAux.CheckSpaModeler())
            {
                using (Teigha.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
                {
                    using (Teigha.DatabaseServices.BlockTableRecord space = (Teigha.DatabaseServices.BlockTableRecord)db.CurrentSpaceId.
                                                                    GetObject(Teigha.DatabaseServices.OpenMode.ForWrite))
                    {
                        if (db.TryGetObjectId(hdl1, out Teigha.DatabaseServices.ObjectId id))
                        {
                            using (Teigha.DatabaseServices.DBObject obj = tr.GetObject(id,
                                                                        Teigha.DatabaseServices.OpenMode.ForWrite))
                            {
                                if (obj is Teigha.DatabaseServices.Surface && db.TryGetObjectId(hdl2, out id))
                                {
                                    using (Teigha.DatabaseServices.DBObject obj2 = tr.GetObject(id,
                                                                                Teigha.DatabaseServices.OpenMode.ForWrite))
                                    {
                                        if (obj2 is Teigha.DatabaseServices.Solid3d)
                                        {
                                            Teigha.DatabaseServices.Surface surf = (Teigha.DatabaseServices.Surface)obj;
                                            Teigha.DatabaseServices.Solid3d surf2 = (Teigha.DatabaseServices.Solid3d)obj2;
                                            Teigha.DatabaseServices.Surface rr = surf.BooleanSubtract(surf2);
                                            if (rr != null)
                                            {
                                                space.AppendEntity(rr);
                                                tr.AddNewlyCreatedDBObject(rr, true);
                                                // Extents are read before TransformBy; after the
                                                // 4000-unit displacement, the result's extents would
                                                // no longer match the original's.
                                                Teigha.DatabaseServices.Extents3d ex1 = surf.GeometricExtents;
                                                Teigha.DatabaseServices.Extents3d ex2 = rr.GeometricExtents;
                                                Assert(ex2 == ex1);
                                                rr.TransformBy(trMat);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                    tr.Commit();
                }
            }
        }
        /// <summary>
        /// Subtracts the solid at handle 804 from the surface at handle 573 in
        /// Surfaces_subtract.dwg. It then saves the database with any result displaced 4000 units
        /// along X.
        /// </summary>
        private void Surface_BooleanSubtract_12893_Test()
        {
            string strFile = GetFileForRead("Surfaces_subtract.dwg", "*.dwg");
            using (Teigha.DatabaseServices.Database database = CreateDatabase(false, false))
            {
                database.ReadDwgFile(strFile, Teigha.DatabaseServices.FileOpenMode.OpenForReadAndWriteNoShare, false, "");

                Teigha.Geometry.Matrix3d mat = Teigha.Geometry.Matrix3d.Displacement(new Teigha.Geometry.Vector3d(4000, 0, 0));
                Surface_3dSolid_Subtract(database, new Teigha.DatabaseServices.Handle(573),
                                                      new Teigha.DatabaseServices.Handle(804), mat, true);
                
                SaveAs(database, string.Format("Surface_3dSolid_Subtract_"));
            }
        }

        /// <summary>
        /// Tries to extrude each face of sol along curPath in turn, one face per attempt, on a
        /// single new solid added to model space. Before each attempt, sol1 is overwritten by
        /// CopyFrom(sol), so every face is extruded on a fresh copy. Face indices are 1-based: with
        /// iNumSubent 3, the loop builds face ids 1, 2 and 3. A failure is only written to the
        /// output, and the loop continues with the next face.
        /// </summary>
        private void Solid3d_ExtrudeFacesAlongPath(Teigha.DatabaseServices.Solid3d sol, Teigha.DatabaseServices.Database database,
                                                        int iNumSubent, Teigha.DatabaseServices.Curve curPath, Teigha.Geometry.Matrix3d mat)
        {
            // Created outside the transaction, then appended to model space and registered so it
            // is saved on commit. It keeps whatever state the last attempt left.
            Teigha.DatabaseServices.Solid3d sol1=new Teigha.DatabaseServices.Solid3d();

            using (Teigha.DatabaseServices.Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (Teigha.DatabaseServices.BlockTable blkTbl = (Teigha.DatabaseServices.BlockTable)tr.GetObject(database.BlockTableId,
                            Teigha.DatabaseServices.OpenMode.ForRead, false))
                {
                    using (Teigha.DatabaseServices.BlockTableRecord perBlkTblrd = (Teigha.DatabaseServices.BlockTableRecord)tr.GetObject(
                            blkTbl[Teigha.DatabaseServices.BlockTableRecord.ModelSpace], Teigha.DatabaseServices.OpenMode.ForWrite, false))
                    {
                        // Model space is found through the block table, not through CurrentSpaceId
                        // as in the methods above.
                        perBlkTblrd.AppendEntity(sol1);
                        tr.AddNewlyCreatedDBObject(sol1,true);
                        // A one-element array reused on every pass, because ExtrudeFacesAlongPath
                        // takes an array of subentity ids.
                        Teigha.DatabaseServices.SubentityId[] sid = new Teigha.DatabaseServices.SubentityId[1];
                        for (long i = 0; i < iNumSubent; i++)
                        {
                            // Resetting from the source here keeps each face attempt independent
                            // of the previous extrusion.
                            sol1.CopyFrom(sol);
                            sid[0] = new Teigha.DatabaseServices.SubentityId(Teigha.DatabaseServices.SubentityType.Face,
                                                                                (IntPtr)(i + 1));
                            try
                            {
                                sol1.ExtrudeFacesAlongPath(sid, curPath);
                            }
                            catch (System.Exception ex)
                            {
                                WriteLine("");
                                WriteLine("face number"+(i+1).ToString() +" error " + ex.Message);
                            }
                        }
                    }
                }
                // Commits even when every face failed, so the solid added to model space is kept
                // either way.
                tr.Commit();
            }
        }
        /// <summary>
        /// Extrudes one face on a copy of sol added to model space and checks the outcome against
        /// strAssert. The face number is iNumSubent, used as given with no offset. An empty
        /// strAssert (the default) means success is expected; any other value is the exact
        /// exception message the extrusion must raise.
        /// </summary>
        private void Solid3d_ExtrudeFacesAlongPath_SubentTest(Teigha.DatabaseServices.Solid3d sol,
                                        Teigha.DatabaseServices.Database database, int iNumSubent,
                                         Teigha.DatabaseServices.Curve curPath, Teigha.Geometry.Matrix3d mat,string strAssert = "")
        {
            WriteLine("  Subentity number " +iNumSubent.ToString());
            Teigha.DatabaseServices.Solid3d sol1 = new Teigha.DatabaseServices.Solid3d();
            // The copy is made before the transaction opens, and the extrusion works only on the
            // copy, never on sol.
            sol1.CopyFrom(sol);
            using (Teigha.DatabaseServices.Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (Teigha.DatabaseServices.BlockTable blkTbl = (Teigha.DatabaseServices.BlockTable)tr.GetObject(database.BlockTableId,
                            Teigha.DatabaseServices.OpenMode.ForRead, false))
                {
                    using (Teigha.DatabaseServices.BlockTableRecord perBlkTblrd = (Teigha.DatabaseServices.BlockTableRecord)tr.GetObject(
                            blkTbl[Teigha.DatabaseServices.BlockTableRecord.ModelSpace], Teigha.DatabaseServices.OpenMode.ForWrite, false))
                    {
                        perBlkTblrd.AppendEntity(sol1);
                        tr.AddNewlyCreatedDBObject(sol1,true);
                        Teigha.DatabaseServices.SubentityId[] sid = new Teigha.DatabaseServices.SubentityId[1];
                        sid[0] = new Teigha.DatabaseServices.SubentityId(Teigha.DatabaseServices.SubentityType.Face,
                                                                                (IntPtr)(iNumSubent));
                        try
                        {
                            sol1.ExtrudeFacesAlongPath(sid, curPath);
                            // Only a successful extrusion is moved by mat; when the extrusion
                            // throws, TransformBy is not reached.
                            sol1.TransformBy(mat);
                            // Reaching here means no exception was raised, which passes only when
                            // no error text was expected.
                            Assert(strAssert == "");
                            WriteLine("  Subentity number {0} finish",iNumSubent);
                        }
                        catch (System.Exception ex)
                        {
                            // When success was expected, strAssert is empty, and any non-empty
                            // error message fails this check.
                            Assert(ex.Message == strAssert);
                        }
                    }
                }
                // Commits whether or not the extrusion succeeded, so the copy stays in model space
                // in both cases.
                tr.Commit();
            }
        }

    }
}
