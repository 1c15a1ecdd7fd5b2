/*
 * Builds test drawings that exercise solid modeling operations (shelling, and slicing by a surface
 * or by planes), and writes out NURBS surface data read from a drawing. Each drawing test creates
 * a database and opens the current space or model space for write inside a transaction. It creates
 * solids, appends each one to that space and registers it with the transaction, then commits and
 * saves the drawing. The slicing test uses two transactions: the first stores object ids and the
 * second reopens those objects by id. The modeling tests run only when TestAux.CheckSpaModeler
 * returns true. The print helpers convert any plain surface to NURBS pieces before writing
 * degrees, knots, weights and control points.
 */
using System;

using Teigha.Geometry;
using Teigha.Runtime;
using Teigha.DatabaseServices;

namespace TD_MgdTest
{
    /// <summary>
    /// Tests from procedures of Modelers
    /// </summary>
    partial class TestModelers : TestCore
    {
        /// <summary>
        /// Makes two passes that differ only in sign. With sign -1 the box is shelled by -0.5 and
        /// moved to Y = -10, and the pyramid is moved to Y = -30. With sign 1 the same steps use
        /// +0.5, Y = 10 and Y = 30, so all four results sit apart along Y.
        /// </summary>
        void Solid3d_ShellBody_test()
        {
            if (TestAux.CheckSpaModeler())
            {
                Database dbase = CreateDatabase(true, true);

                Teigha.DatabaseServices.TransactionManager tm = dbase.TransactionManager;
                using (Transaction tr = tm.StartTransaction())
                {
                    BlockTableRecord curSpc = (BlockTableRecord)tr.GetObject(dbase.CurrentSpaceId, OpenMode.ForWrite);
                    try
                    {
                        // Face subentities with indices 3 and 4 are passed to ShellBody; the same
                        // array is reused for both the box and the pyramid.
                        SubentityId[] sid = new SubentityId[2]
                        {
                            new SubentityId(SubentityType.Face, new IntPtr(3)),
                            new SubentityId(SubentityType.Face, new IntPtr(4))
                        };
                        // The step of 2 gives exactly the values -1 and 1, so a zero shell
                        // thickness is never tried.
                        for (int sign = -1; sign < 2; sign += 2)
                        {
                            using (Solid3d box = new Solid3d())
                            {
                                // The box is appended and registered while still empty; its
                                // geometry is created and then modified as a database-resident
                                // object.
                                curSpc.AppendEntity(box);
                                tr.AddNewlyCreatedDBObject(box, true);
                                // create box
                                box.CreateBox(5.0, 5.0, 5.0);
                                // shell body
                                box.ShellBody(sid, 0.5 * sign);
                                // move shelled body
                                box.TransformBy(Matrix3d.Displacement(new Vector3d(0, 10 * sign, 0)));
                                if (TestAux.CheckSpaModeler())
                                {
                                    // create pyramid
                                    using (Solid3d pyr = new Solid3d())
                                    {
                                        // The pyramid receives its geometry before it is appended,
                                        // the reverse of the box order above.
                                        pyr.CreatePyramid(20.0, 5, 5.0, 7.0);
                                        curSpc.AppendEntity(pyr);
                                        tr.AddNewlyCreatedDBObject(pyr, true);

                                        // shell pyramid
                                        pyr.ShellBody(sid, 0.5 * sign);
                                        // move shelled pyramid
                                        pyr.TransformBy(Matrix3d.Displacement(new Vector3d(0, 30 * sign, 0)));
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // The space record is disposed even if shelling or transforming throws. In
                        // that case the exception skips the Commit below and the transaction is
                        // disposed without committing.
                        if (curSpc != null)
                            curSpc.Dispose();
                    }
                    tr.Commit();
                }
                // Saving happens after the transaction block has closed, so only committed changes
                // are written.
                SaveAs(dbase, "Solid3d_ShellBody_test_");
            }
        }

        /// <summary>
        /// The first transaction builds two pyramids, a face copy of each, and handle labels. The
        /// second reopens them by id and checks Slice results. Assert(hsol == null) marks cases
        /// where the plane touches the body without cutting through it; Assert(hsol != null) marks
        /// planes that pass through the interior.
        /// </summary>
        void Solid3d_getSliceGePlane_9855()
        {
            // These ids carry objects from the first transaction to the second, where they are
            // reopened with GetObject.
            Teigha.DatabaseServices.ObjectId boxId, regId, box2Id, reg2Id;
            // create database
            using (Database dbase = CreateDatabase(true, true))
            {
                if (TestAux.CheckSpaModeler())
                {
                    using (Teigha.DatabaseServices.Transaction tr = dbase.TransactionManager.StartTransaction())
                    {
                        Teigha.DatabaseServices.BlockTable bt = (Teigha.DatabaseServices.BlockTable)tr.GetObject(dbase.BlockTableId, OpenMode.ForRead, false);
                        using (Teigha.DatabaseServices.BlockTableRecord curSpc = (Teigha.DatabaseServices.BlockTableRecord)tr.GetObject(bt[Teigha.DatabaseServices.BlockTableRecord.ModelSpace], OpenMode.ForWrite))
                        {
                            //  create a solid and a region
                            SubentityId id = new SubentityId(SubentityType.Face, new IntPtr(3));
                            using (Teigha.DatabaseServices.Solid3d box = new Solid3d())
                            {
                                box.CreatePyramid(6.0, 5, 3.0, 0.5);
                                boxId = curSpc.AppendEntity(box);
                                tr.AddNewlyCreatedDBObject(box, true);

                                // CopyFace returns a new entity that is not yet in the database.
                                // Appending it gives regId, and the second transaction casts the
                                // reopened object to Region.
                                Teigha.DatabaseServices.Entity reg = box.CopyFace(id);
                                regId = curSpc.AppendEntity(reg);
                                tr.AddNewlyCreatedDBObject(reg, true);

                                // print out box handle
                                using (MText msg = new MText())
                                {
                                    // The handle is available here because the box was appended to
                                    // the space at the previous step.
                                    msg.Contents = string.Format("Box Handle = {0}", boxId.Handle);

                                    curSpc.AppendEntity(msg);
                                    tr.AddNewlyCreatedDBObject(msg, true);
                                }
                            }

                            using (Teigha.DatabaseServices.Solid3d box2 = new Solid3d())
                            {
                                box2.CreatePyramid(12.0, 7, 4.0, 1.5);
                                box2Id = curSpc.AppendEntity(box2);
                                tr.AddNewlyCreatedDBObject(box2, true);

                                // box2 is moved 30 along X before its face is copied, so reg2 lies
                                // on the moved pyramid and not on the original location.
                                box2.TransformBy(Matrix3d.Displacement(new Vector3d(30.0, 0, 0)));

                                Teigha.DatabaseServices.Entity reg2 = box2.CopyFace(id);
                                reg2Id = curSpc.AppendEntity(reg2);
                                tr.AddNewlyCreatedDBObject(reg2, true);

                                using (MText msg = new MText())
                                {
                                    msg.Contents = string.Format("Box Handle = {0}", box2Id.Handle);

                                    curSpc.AppendEntity(msg);
                                    tr.AddNewlyCreatedDBObject(msg, true);
                                    // The label is moved after registration, to (30, 5, 0), beside
                                    // the displaced pyramid.
                                    msg.TransformBy(Matrix3d.Displacement(new Vector3d(30.0, 5.0, 0)));
                                }
                            }
                        }
                        // Committing here makes the solids and regions readable by id in the next
                        // transaction.
                        tr.Commit();
                    }

                    using (Teigha.DatabaseServices.Transaction tr = dbase.TransactionManager.StartTransaction())
                    {
                        Teigha.DatabaseServices.BlockTable bt = (Teigha.DatabaseServices.BlockTable)tr.GetObject(dbase.BlockTableId, OpenMode.ForWrite, false);
                        using (Teigha.DatabaseServices.BlockTableRecord curSpc = (Teigha.DatabaseServices.BlockTableRecord)tr.GetObject(bt[Teigha.DatabaseServices.BlockTableRecord.ModelSpace], OpenMode.ForWrite))
                        {
                            Solid3d box = (Solid3d)tr.GetObject(boxId, OpenMode.ForWrite);
                            Teigha.DatabaseServices.Region reg = (Teigha.DatabaseServices.Region)tr.GetObject(regId, OpenMode.ForWrite, false);

                            Teigha.DatabaseServices.PlaneSurface ps = new Teigha.DatabaseServices.PlaneSurface();
                            // The surface is built from the region copied from face 3 of this same
                            // pyramid, so the slicing surface lies on the pyramid.
                            ps.CreateFromRegion(reg);

                            // Slicing with a surface can return a null solid when the surface does
                            // not split the body, so the result is checked for null before use.
                            Solid3d sl = box.Slice(ps, true);
                            // Both a null reference and a wrapper whose IsNull is set are treated
                            // as no split, and nothing is appended.
                            if (sl != null && !sl.IsNull)
                            {
                                // The returned part is shifted 10 along X so it lies apart from
                                // the remaining pyramid.
                                sl.TransformBy(Matrix3d.Displacement(new Vector3d(10, 0, 0)));
                                Teigha.DatabaseServices.ObjectId id = curSpc.AppendEntity(sl);
                                tr.AddNewlyCreatedDBObject(sl, true);

                                using (MText msg = new MText())
                                {
                                    msg.Contents = string.Format("Negative part Handle = {0}", id.Handle);

                                    curSpc.AppendEntity(msg);
                                    msg.TransformBy(Matrix3d.Displacement(new Vector3d(10, -5, 0)));
                                    tr.AddNewlyCreatedDBObject(msg, true);
                                }
                            }

                            // The circle centered at (50, 50, 0) with radius 5 lies in the XY
                            // plane; its center is 20 units along X from the revolve axis at X =
                            // 70.
                            Point3d center = new Point3d(50, 50, 0);

                            using (Teigha.DatabaseServices.Circle c = new Teigha.DatabaseServices.Circle(center, Vector3d.ZAxis, 5))
                            using (Teigha.DatabaseServices.DBObjectCollection col = new Teigha.DatabaseServices.DBObjectCollection())
                            {
                                col.Add(c);
                                // retVal[0] requires CreateFromCurves to return at least one
                                // region for the single closed circle.
                                using (DBObjectCollection retVal = Region.CreateFromCurves(col))
                                using (Solid3d wbox = new Solid3d())
                                {
                                    Teigha.DatabaseServices.Region wreg = retVal[0] as Teigha.DatabaseServices.Region;
                                    // 3π/2 ≈ 4.712 radians, a 270° sweep about the Y-parallel axis
                                    // through (70, 0, 0), giving a partial ring.
                                    wbox.Revolve(wreg, new Point3d(70, 0, 0), Vector3d.YAxis, 3 * Math.PI / 2.0);
                                    curSpc.AppendEntity(wbox);
                                    tr.AddNewlyCreatedDBObject(wbox, true);

                                    using (Solid3d wsol2 = new Solid3d())
                                    {
                                        wsol2.Revolve(wreg, new Point3d(70, 0, 0), Vector3d.YAxis, 3 * Math.PI / 2.0);
                                        curSpc.AppendEntity(wsol2);
                                        tr.AddNewlyCreatedDBObject(wsol2, true);

                                        // Two identical revolved solids are sliced by the same
                                        // plane through the circle center: wsol2 with normal -Z
                                        // here, and wbox with normal +Z below.
                                        Plane pl = new Plane(center, -Vector3d.ZAxis);
                                        // Passing true asks Slice to return the other half as a
                                        // new solid; that returned solid is the one appended.
                                        Solid3d hsol = wsol2.Slice(pl, true);
                                        {
                                            // A non-null part is expected because the plane
                                            // through the circle center crosses the revolved body.
                                            Assert(hsol != null);
                                            curSpc.AppendEntity(hsol);
                                            tr.AddNewlyCreatedDBObject(hsol, true);

                                            pl = new Plane(center, Vector3d.ZAxis);
                                            hsol = wbox.Slice(pl, true);
                                            Assert(hsol != null);
                                            if (hsol != null)
                                            {
                                                // The returned part is shifted 10 along X before it
                                                // is appended, and its label goes at (40, 10, 0).
                                                hsol.TransformBy(Matrix3d.Displacement(new Vector3d(10, 0, 0)));
                                                Teigha.DatabaseServices.ObjectId id = curSpc.AppendEntity(hsol);
                                                tr.AddNewlyCreatedDBObject(hsol, true);

                                                using (MText msg = new MText())
                                                {
                                                    msg.Contents = string.Format("Negative part Handle = {0}", id.Handle);

                                                    curSpc.AppendEntity(msg);
                                                    msg.TransformBy(Matrix3d.Displacement(new Vector3d(40, 10, 0)));
                                                    tr.AddNewlyCreatedDBObject(msg, true);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // CreateBox(4, 4, 4) is centered at the origin, spanning -2 to 2 on
                            // each axis. The plane X = 3 misses the box, and X = 2 lies on a face
                            // (tested with both normals); each of these expects null. The plane Z
                            // = 0 passes through the middle and expects a part.
                            using (Solid3d fsol = new Solid3d())
                            {
                                fsol.CreateBox(4.0, 4.0, 4.0);
                                curSpc.AppendEntity(fsol);
                                tr.AddNewlyCreatedDBObject(fsol, true);

                                Solid3d hsol;
                                Plane pl = new Plane(new Point3d(3, 0, 0), Vector3d.XAxis);
                                hsol = fsol.Slice(pl, true);
                                Assert(hsol == null);

                                pl = new Plane(new Point3d(2, 0, 0), Vector3d.XAxis);
                                hsol = fsol.Slice(pl, true);
                                Assert(hsol == null);

                                pl = new Plane(new Point3d(2, 0, 0), -Vector3d.XAxis);
                                hsol = fsol.Slice(pl, true);
                                Assert(hsol == null);

                                pl = new Plane(new Point3d(0, 0, 0), Vector3d.ZAxis);
                                hsol = fsol.Slice(pl, true);
                                Assert(hsol != null);
                                curSpc.AppendEntity(hsol);
                                tr.AddNewlyCreatedDBObject(hsol, true);

                                // The circle of radius 2 at (-10, 0, 0) is extruded one unit along
                                // Z, so the plane Z = 0 through the point is the base face of that
                                // cylinder.
                                Point3d point = new Point3d(-10, 0, 0);

                                using (Teigha.DatabaseServices.Circle cir = new Teigha.DatabaseServices.Circle(point, Vector3d.ZAxis, 2))
                                using (Solid3d csol3d = new Solid3d())
                                {
                                    Teigha.DatabaseServices.SweepOptions sop = new Teigha.DatabaseServices.SweepOptions();
                                    // The extrusion uses default SweepOptions, and the direction
                                    // vector's length of 1 sets the height.
                                    csol3d.CreateExtrudedSolid(cir, Vector3d.ZAxis, sop);
                                    curSpc.AppendEntity(csol3d);
                                    tr.AddNewlyCreatedDBObject(csol3d, true);

                                    // A plane lying on the base face does not split the cylinder,
                                    // so null is expected for both the +Z and the -Z normal.
                                    pl = new Plane(point, Vector3d.ZAxis);
                                    hsol = csol3d.Slice(pl, true);
                                    Assert(hsol == null);

                                    pl = new Plane(point, -Vector3d.ZAxis);
                                    hsol = csol3d.Slice(pl, true);
                                    Assert(hsol == null);

                                    // reg2 was copied from box2 after box2's move, so its plane
                                    // lies on a face of box2 and the slice is expected to return
                                    // null.
                                    Teigha.DatabaseServices.Region reg2 = (Teigha.DatabaseServices.Region)tr.GetObject(reg2Id, OpenMode.ForWrite, false);
                                    pl = reg2.GetPlane();
                                    Solid3d b2box = (Solid3d)tr.GetObject(box2Id, OpenMode.ForWrite, false);
                                    Solid3d hboxsol = b2box.Slice(pl, true);
                                    Assert(hboxsol == null);
                                }
                            }
                        }
                        tr.Commit();
                    }
                    // string.Format with no arguments returns the literal unchanged, so the file
                    // name prefix is that text.
                    SaveAs(dbase, string.Format("Solid3d_getSlice_9855_"));
                }
            }
        }

        #region NurbSurface_class_9779_tests
        /// <summary>
        /// Writes the degrees, the rational flag, the control point counts, both knot vectors, then
        /// optionally the weights, then the control points. The weight loop visits ucpts × vcpts
        /// pairs with j varying fastest: for example, 4 by 3 control points print 12 lines, from
        /// (0,0), (0,1), (0,2), (1,0) through (3,2).
        /// </summary>
        void PrintNurbSurface(Teigha.DatabaseServices.NurbSurface nurb, bool bPrintWeights)
        {
            // print knots
            WriteLine("uDegree-{0} vDegree-{1}", nurb.DegreeInU, nurb.DegreeInV);
            WriteLine("rational-{0}", nurb.IsRational);
            int ucpts = nurb.NumberOfControlPointsInU;
            int vcpts = nurb.NumberOfControlPointsInV;
            // print control points
            WriteLine("uNumControlPoints-{0} vNumControlPoints-{1}", ucpts, vcpts);
            WriteLine("uKnots");
            foreach (double knot in nurb.UKnots)
                WriteLine("Knot {0}", knot);
            WriteLine("vKnots");
            foreach (double knot in nurb.VKnots)
                WriteLine("Knot {0}", knot);

            if (bPrintWeights)
            {
                WriteLine("weights");
                for (int i = 0; i < ucpts; ++i)
                    for (int j = 0; j < vcpts; ++j)
                        WriteLine("GetWeight({0}, {1}) - {2}", i, j, nurb.GetWeight(i, j));
            }

            WriteLine("ControlPoints");
            foreach (Point3d point in nurb.ControlPoints)
                WriteLine("Point3d {0}", point.ToString());
        }

        /// <summary>
        /// The file name is resolved from dbName with a "*.dwg" pattern. The database is created
        /// without default contents and then filled by ReadDwgFile with an empty password.
        /// </summary>
        void PrintNurbSurface(string dbName)
        {
            string fileName = GetFileForRead(dbName, "*.dwg");

            using (Database dbase = CreateDatabase(false, false))
            {
                dbase.ReadDwgFile(fileName, FileOpenMode.OpenForReadAndAllShare, false, "");
                using (Teigha.DatabaseServices.Transaction tr = dbase.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord curSpc = (BlockTableRecord)tr.GetObject(dbase.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        // Every object in the current space is opened for read; objects that are
                        // not surfaces are skipped.
                        foreach (Teigha.DatabaseServices.ObjectId id in curSpc)
                        {
                            Teigha.DatabaseServices.DBObject obj = tr.GetObject(id, OpenMode.ForRead);
                            // NurbSurface is tested before Surface because the NurbSurface branch
                            // prints the object directly. Any other Surface goes to the conversion
                            // branch below.
                            if (obj is Teigha.DatabaseServices.NurbSurface)
                            {
                                PrintNurbSurface((Teigha.DatabaseServices.NurbSurface)obj, true);
                            }
                            else if (obj is Teigha.DatabaseServices.Surface)
                            {
                                Teigha.DatabaseServices.Surface surf = (Teigha.DatabaseServices.Surface)obj;
                                // One surface may convert to several NURBS pieces; each piece is
                                // printed in full, including weights.
                                Teigha.DatabaseServices.NurbSurface[] spColl = surf.ConvertToNurbSurface();
                                foreach (Teigha.DatabaseServices.NurbSurface nurb in spColl)
                                {
                                    PrintNurbSurface(nurb, true);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs the four NurbSurface parts in a fixed order; an exception in one part stops the
        /// parts after it.
        /// </summary>
        void NurbSurface_class_9779_Test()
        {
            NurbSurface_class_part1_9779_Test();
            NurbSurface_class_part2_9779_Test();
            NurbSurface_Explode_9779_Test();
            NurbSurface_RemoveControlPoints_9779_Test();
        }
        #endregion //NurbSurface_class_9779_tests
    }
}
