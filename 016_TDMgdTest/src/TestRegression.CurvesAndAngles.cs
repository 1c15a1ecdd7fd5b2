/*
 * Regression tests for drawing-database entities and geometry. They cover boolean union of regions
 * and solids when one operand is only open for reading, giving a new line database defaults,
 * reversing lightweight, 2D and 3D polylines, the angle of 2D vectors and lines, and the parameter
 * a line reports for a point. The file-based tests take a path from GetFileForRead, load it into a
 * Database from CreateDatabase, and work inside a transaction. Checks go through Assert. The
 * PrintPolylinevertixes overloads print vertices before and after each reversal, and the two
 * reversal tests pass their result to SaveAs. testLine_GetParameterAtPoint is a helper that
 * Line_getParamAtPoint_10692_Test calls last.
 */
using System;
using System.IO;
using Teigha.Geometry;
using Teigha.DatabaseServices;

namespace TD_MgdTest
{
    partial class TestRegression : TestCore
    {
        #region Tests
        /// <summary>
        /// Runs only when TestAux.CheckSpaModeler returns true. It loads Drawing1.dwg and looks up
        /// fixed handles: three for regions and three for solids. In each group it unites the first
        /// object with the second, both open for write. It then tries to unite the first with the
        /// third, which is open only for read. If that second union throws, the message must be
        /// "eNotOpenForWrite". If it does not throw, nothing is asserted. The transaction is never
        /// committed.
        /// </summary>
        void BooleanOperation_10647_Test()
        {
            if (TestAux.CheckSpaModeler())
            {
                string filename = GetFileForRead("Drawing1.dwg", "*.dwg");
                using (Database db = CreateDatabase(false, true))
                {
                    db.ReadDwgFile(filename, FileShare.Read, false, "");

                    using (Transaction t = db.TransactionManager.StartTransaction())
                    {
                        ObjectId id1, id2, id3;

                        // The && chain short-circuits, so if any of the three handles is missing
                        // from the drawing, the whole region check is skipped without failing.
                        if (db.TryGetObjectId(new Handle(574), out id1) &&
                            db.TryGetObjectId(new Handle(575), out id2) &&
                            db.TryGetObjectId(new Handle(654), out id3))
                        {
                            Region r1 = t.GetObject(id1, OpenMode.ForWrite) as Region;
                            Region r2 = t.GetObject(id2, OpenMode.ForWrite) as Region;
                            // Opened ForRead on purpose: this operand's open mode is what the
                            // guarded union below exercises.
                            Region r3 = t.GetObject(id3, OpenMode.ForRead) as Region;

                            // This union is not guarded, so any exception here leaves the test
                            // instead of reaching the message check.
                            r1.BooleanOperation(BooleanOperationType.BoolUnite, r2);
                            // Exception here is System.Exception, because only System,
                            // Teigha.Geometry and Teigha.DatabaseServices are imported. The check
                            // is a plain string comparison on Message.
                            try
                            {
                                r1.BooleanOperation(BooleanOperationType.BoolUnite, r3);
                            }
                            catch (Exception e)
                            {
                                // An exception with any other message fails the Assert; no
                                // exception at all passes silently.
                                Assert(e.Message == "eNotOpenForWrite");
                            }
                        }

                        // Solid3d
                        if (db.TryGetObjectId(new Handle(566), out id1) &&
                            db.TryGetObjectId(new Handle(570), out id2) &&
                            db.TryGetObjectId(new Handle(650), out id3))
                        {
                            // Same pattern as the region block, with solids found by their own
                            // three handles; s3 is again the read-only operand.
                            Solid3d s1 = t.GetObject(id1, OpenMode.ForWrite) as Solid3d;
                            Solid3d s2 = t.GetObject(id2, OpenMode.ForWrite) as Solid3d;
                            Solid3d s3 = t.GetObject(id3, OpenMode.ForRead) as Solid3d;

                            s1.BooleanOperation(BooleanOperationType.BoolUnite, s2);
                            try
                            {
                                // Passing the read-only solid s3 is what must either succeed or
                                // fail with exactly "eNotOpenForWrite".
                                s1.BooleanOperation(BooleanOperationType.BoolUnite, s3);
                            }
                            catch (Exception e)
                            {
                                Assert(e.Message == "eNotOpenForWrite");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks that a Line created with new is not tied to any database, and that
        /// SetDatabaseDefaults gives it a non-null Database. The current space block record is
        /// opened for write, but the line is never appended to it. The record is disposed in the
        /// finally block, and then the transaction is committed.
        /// </summary>
        void SetDatabaseDefaults_10648_Test()
        {
            Database db = CreateDatabase(true, true);
            using (Transaction t = db.TransactionManager.StartTransaction())
            {
                // ObjectId.GetObject is used here without passing t, so it relies on the
                // transaction just started being the active one.
                BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                try
                {
                    Line line = new Line();
                    Database db2 = line.Database;

                    // A freshly constructed entity that has not been added to any block has no
                    // owning database yet.
                    Assert(null == db2);
                    line.SetDatabaseDefaults();
                    db2 = line.Database;
                    // Only non-null is asserted; which database the line ends up attached to is
                    // not compared with db.
                    Assert(null != db2);
                }
                finally
                {
                    // The cast at the line above would throw rather than yield null, so this null
                    // check only matters if GetObject itself returns null.
                    if (btr != null)
                    {
                        btr.Dispose();
                    }
                }

                t.Commit();
            }
        }

        /// <summary>
        /// Prints each vertex of a lightweight polyline by index, from 0 to NumberOfVertices - 1,
        /// using GetPoint3dAt. The polyline must belong to a database, because a transaction is
        /// started on polyline.Database. That transaction only brackets the reads and is never
        /// committed.
        /// </summary>
        void PrintPolylinevertixes(Polyline polyline)
        {
            using (Transaction t = polyline.Database.TransactionManager.StartTransaction())
            {
                int num = polyline.NumberOfVertices;
                for (int i = 0; i < num; i++)
                {
                    Point3d pt = polyline.GetPoint3dAt(i);
                    TestCore.WriteLine("Polyline index {0} = {1}", i, pt);
                }
            }
        }

        /// <summary>
        /// For a 3D polyline the vertices are child objects. Enumerating the polyline yields their
        /// ObjectIds, and each one is opened ForRead and disposed by its using block. Any child
        /// that is not a PolylineVertex3d is skipped.
        /// </summary>
        void PrintPolylinevertixes(Polyline3d polyline)
        {
            using (Transaction t = polyline.Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in polyline)
                {
                    using (DBObject obj = id.GetObject(OpenMode.ForRead))
                    {
                        PolylineVertex3d pv = obj as PolylineVertex3d;
                        if (pv != null)
                        {
                            TestCore.WriteLine("PolylineVertex3d - {0}, VertexType - {1}", pv.Position, pv.VertexType);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as the 3D overload, but each child is cast to Vertex2d. The printed label text
        /// is shared with the 3D overload.
        /// </summary>
        void PrintPolylinevertixes(Polyline2d polyline)
        {
            using (Transaction t = polyline.Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in polyline)
                {
                    using (DBObject obj = id.GetObject(OpenMode.ForRead))
                    {
                        Vertex2d pv = obj as Vertex2d;
                        if (pv != null)
                        {
                            TestCore.WriteLine("PolylineVertex3d - {0}, VertexType - {1}", pv.Position, pv.VertexType);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads plines.dwg and opens every entity in the current space for write. For each 3D and
        /// 2D polyline it remembers the first position seen for each vertex type, calls
        /// ReverseCurve, and then remembers the last position seen for each type. Reversing the
        /// order makes the first vertex of a type become the last of that type. For example, simple
        /// vertices A, B, C become C, B, A, so both passes end on A. The fileForRead argument is
        /// not read.
        /// </summary>
        void Polyline2d_3d_ReverseCurve_Test(string fileForRead)
        {
            string filename = GetFileForRead("plines.dwg", "*.dwg");
            using (Database db = CreateDatabase(false, false))
            {
                db.ReadDwgFile(filename, FileShare.ReadWrite, false, "");

                using (Transaction t = db.TransactionManager.StartTransaction())
                {
                    // The block record only needs read access to enumerate its entity ids. Each
                    // entity is opened ForWrite separately below, because ReverseCurve modifies
                    // it.
                    using (BlockTableRecord btr = (BlockTableRecord)t.GetObject(db.CurrentSpaceId, OpenMode.ForRead, false))
                    {
                        foreach (ObjectId id in btr)
                        {
                            // Opening ForWrite inside t means the reversals belong to this
                            // transaction. The transaction is never committed before SaveAs runs.
                            DBObject obj = id.GetObject(OpenMode.ForWrite);
                            if (obj is Polyline3d)
                            {
                                TestCore.WriteLine("  Polyline3d before ReverseCurve");
                                Polyline3d pl = (Polyline3d)obj;
                                // These initial points are only compared when both the before flag
                                // and the after flag for that vertex type are set. So on their own
                                // they never reach an assertion.
                                Point3d start = new Point3d(1.0, 1.0, 1.0);
                                Point3d start3d = new Point3d(1.0, 1.0, 1.0);
                                Point3d end = new Point3d(1.0, 1.0, 1.0);
                                Point3d start1 = new Point3d(1.0, 1.0, 0);
                                Point3d start3d1 = new Point3d(1.0, 1.0, 0);
                                Point3d end1 = new Point3d(1.0, 1.0, 0);
                                // b0/b1/b2 record that a simple, control or fit vertex was seen
                                // after reversal; bb0/bb1/bb2 record the same before reversal.
                                bool b0 = false, b1 = false, b2 = false;
                                bool bb0 = false, bb1 = false, bb2 = false;
                                foreach (ObjectId vid in pl)
                                {
                                    using (DBObject vobj = vid.GetObject(OpenMode.ForRead))
                                    {
                                        PolylineVertex3d pv = vobj as PolylineVertex3d;
                                        // Vertex types other than the three listed are ignored, so
                                        // they take no part in the comparison.
                                        switch (pv.VertexType)
                                        {
                                            case Vertex3dType.ControlVertex:
                                                // The bb guard keeps only the first vertex of each
                                                // type met before reversal; later vertices of that
                                                // type are skipped.
                                                if (!bb1)
                                                {
                                                    start = pv.Position;
                                                    bb1 = true;
                                                }
                                                break;
                                            case Vertex3dType.FitVertex:
                                                if (!bb2)
                                                {
                                                    start3d = pv.Position;
                                                    bb2 = true;
                                                }
                                                break;
                                            case Vertex3dType.SimpleVertex:
                                                if (!bb0)
                                                {
                                                    end = pv.Position;
                                                    bb0 = true;
                                                }
                                                break;
                                        }

                                    }
                                }
                                PrintPolylinevertixes(pl);
                                TestCore.WriteLine("  Polyline3d after ReverseCurve");
                                // Reverses the vertex order in place, which is why obj was opened
                                // ForWrite.
                                pl.ReverseCurve();

                                // This pass has no guard, so each variable is overwritten on every
                                // match and ends holding the last vertex of its type.
                                foreach (ObjectId vid in pl)
                                {
                                    using (DBObject vobj = vid.GetObject(OpenMode.ForRead))
                                    {
                                        PolylineVertex3d pv = vobj as PolylineVertex3d;
                                        switch (pv.VertexType)
                                        {
                                            case Vertex3dType.ControlVertex:
                                                start1 = pv.Position;
                                                b1 = true;
                                                break;
                                            case Vertex3dType.FitVertex:
                                                start3d1 = pv.Position;
                                                b2 = true;
                                                break;
                                            case Vertex3dType.SimpleVertex:
                                                end1 = pv.Position;
                                                b0 = true;
                                                break;
                                        }
                                    }
                                }
                                PrintPolylinevertixes(pl);
                                // Pairs are matched by type: control vertices compare start with
                                // start1, fit vertices start3d with start3d1, and simple vertices
                                // end with end1.
                                if (b1 && bb1)
                                    Assert(start == start1);
                                if (b2 && bb2)
                                    Assert(start3d == start3d1);
                                if (b0 && bb0)
                                    Assert(end == end1);
                            }

                            // The 2D polyline branch follows the same first-before and last-after
                            // scheme, over four vertex types.
                            if (obj is Polyline2d)
                            {
                                TestCore.WriteLine("  Polyline2d before ReverseCurve");
                                Polyline2d pl = (Polyline2d)obj;
                                Point3d start = new Point3d(1.0, 1.0, 1.0);
                                Point3d start1 = new Point3d(1.0, 1.0, 1.0);
                                Point3d start2 = new Point3d(1.0, 1.0, 1.0);
                                Point3d start3 = new Point3d(1.0, 1.0, 1.0);

                                Point3d start1_ = new Point3d(1.0, 1.0, 0);
                                Point3d start2_ = new Point3d(1.0, 1.0, 0);
                                Point3d start3_ = new Point3d(1.0, 1.0, 0);
                                Point3d start4 = new Point3d(1.0, 1.0, 0);
                                bool b0 = false, b1 = false, b2 = false, b3 = false;
                                // Pairing by type: SplineControlVertex uses start/bb1 against
                                // start1_/b1, CurveFitVertex start1/bb3 against start2_/b3,
                                // SimpleVertex start2/bb0 against start3_/b0, and SplineFitVertex
                                // start3/bb2 against start4/b2.
                                bool bb0 = false, bb1 = false, bb2 = false, bb3 = false;
                                foreach (ObjectId vid in pl)
                                {
                                    using (DBObject vobj = vid.GetObject(OpenMode.ForRead))
                                    {
                                        Vertex2d pv = vobj as Vertex2d;
                                        // Vertex2d.VertexType is switched on here; any type not
                                        // listed below leaves every variable and flag unchanged.
                                        switch (pv.VertexType)
                                        {
                                            case Vertex2dType.SplineControlVertex:
                                                if (!bb1)
                                                {
                                                    start = pv.Position;
                                                    bb1 = true;
                                                }
                                                break;
                                            case Vertex2dType.CurveFitVertex:
                                                if (!bb3)
                                                {
                                                    start1 = pv.Position;
                                                    bb3 = true;
                                                }
                                                break;
                                            case Vertex2dType.SimpleVertex:
                                                if (!bb0)
                                                {
                                                    start2 = pv.Position;
                                                    bb0 = true;
                                                }
                                                break;
                                            case Vertex2dType.SplineFitVertex:
                                                if (!bb2)
                                                {
                                                    start3 = pv.Position;
                                                    bb2 = true;
                                                }
                                                break;
                                        }
                                    }
                                }
                                PrintPolylinevertixes(pl);
                                TestCore.WriteLine("  Polyline2d after ReverseCurve");
                                pl.ReverseCurve();

                                // As in the 3D branch, there is no guard, so the last vertex of
                                // each type wins.
                                foreach (ObjectId vid in pl)
                                {
                                    using (DBObject vobj = vid.GetObject(OpenMode.ForRead))
                                    {
                                        Vertex2d pv = vobj as Vertex2d;
                                        switch (pv.VertexType)
                                        {
                                            case Vertex2dType.SplineControlVertex:
                                                start1_ = pv.Position;
                                                b1 = true;
                                                break;
                                            case Vertex2dType.CurveFitVertex:
                                                start2_ = pv.Position;
                                                b3 = true;
                                                break;
                                            case Vertex2dType.SimpleVertex:
                                                start3_ = pv.Position;
                                                b0 = true;
                                                break;
                                            case Vertex2dType.SplineFitVertex:
                                                start4 = pv.Position;
                                                b2 = true;
                                                break;
                                        }
                                    }
                                }
                                PrintPolylinevertixes(pl);
                                // Each assertion runs only if that vertex type existed both before
                                // and after the reversal. A polyline with no spline control
                                // vertices therefore skips the first check.
                                if (b1 && bb1)
                                    Assert(start == start1_);
                                if (b3 && bb3)
                                    Assert(start1 == start2_);
                                if (b0 && bb0)
                                    Assert(start2 == start3_);
                                if (b2 && bb2)
                                    Assert(start3 == start4);
                            }
                        }

                    }

                }
                // String.Format with no format arguments returns the text unchanged, so this name
                // is passed to SaveAs as written. It is the same name
                // Polyline_ReverseCurve_10227_Test uses.
                SaveAs(db, String.Format("Polyline_ReverseCurve_10227_Test_"));
            }
        }

        /// <summary>
        /// For each lightweight Polyline in the current space of plines.dwg, this records the
        /// points at index 0 and 1, reverses the curve, and asserts they moved to the last and
        /// second-to-last indices. For example, with four vertices P0, P1, P2, P3 (num = 4),
        /// reversal gives P3, P2, P1, P0. Then index 3 is P0 and index 2 is P1. Each such polyline
        /// needs at least two vertices, because index 1 is read before reversing.
        /// </summary>
        void Polyline_ReverseCurve_10227_Test(string fileForRead)
        {
            string filename = GetFileForRead("plines.dwg", "*.dwg");
            using (Database db = CreateDatabase(false, false))
            {
                db.ReadDwgFile(filename, FileShare.ReadWrite, false, "");

                using (Transaction t = db.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord btr = (BlockTableRecord)t.GetObject(db.CurrentSpaceId, OpenMode.ForRead, false))
                    {
                        foreach (ObjectId id in btr)
                        {
                            // Every entity in the current space is opened ForWrite, including ones
                            // that are not polylines, because the type test comes after the open.
                            DBObject obj = id.GetObject(OpenMode.ForWrite);
                            if (obj is Polyline)
                            {
                                TestCore.WriteLine("  Polyline before ReverseCurve");
                                Polyline polyline = (Polyline)obj;
                                Point3d start = polyline.GetPoint3dAt(0);
                                Point3d start1 = polyline.GetPoint3dAt(1);
                                PrintPolylinevertixes(polyline);
                                TestCore.WriteLine("  Polyline after ReverseCurve");
                                polyline.ReverseCurve();
                                int num = polyline.NumberOfVertices;

                                // The comparison uses Point3d ==, so the reversed points must
                                // match the stored ones under that operator, not just be close by
                                // some looser tolerance.
                                Assert(start == polyline.GetPoint3dAt(num - 1));
                                Assert(start1 == polyline.GetPoint3dAt(num - 2));
                                PrintPolylinevertixes(polyline);
                            }
                        }
                    }
                }
                SaveAs(db, String.Format("Polyline_ReverseCurve_10227_Test_"));
            }
        }

        /// <summary>
        /// Checks Vector2d.Angle with exact == comparisons, so the library must return exactly
        /// these doubles. The expected results lie in [0, 2π). (0, -1) must give 1.5π rather than
        /// -0.5π, and (1, -1) style vectors must give 1.75π. Very small components, down to 1e-15,
        /// still set the direction: (-1e-15, 0) must give π, and tiny equal diagonals must give
        /// exact multiples of π/4. The zero vector must give 0.
        /// </summary>
        void Test_Vector2d_Angle_10703_Test()
        {
            Vector2d curVector = new Vector2d(-1, 0);
            double res = curVector.Angle;
            TestCore.WriteLine("Vector2d(-1, 0).Angle = {0}", res);
            Assert(res == System.Math.PI);

            curVector = new Vector2d(1, 0);
            res = curVector.Angle;
            TestCore.WriteLine("Vector2d(1, 0).Angle = {0}", res);
            Assert(res == 0);

            // Positive X components of very different sizes, from 0.1 down to 1e-9, all sit on the
            // positive X axis, and each must return exactly 0.
            curVector = new Vector2d(0.1, 0);
            res = curVector.Angle;
            TestCore.WriteLine("Vector2d(0.1, 0).Angle = {0}", res);
            Assert(res == 0);

            curVector = new Vector2d(1.0E-11, 0);
            res = curVector.Angle;
            TestCore.WriteLine("Vector2d(1e-11, 0).Angle = {0}", res);
            Assert(res == 0);

            curVector = new Vector2d(1.0E-10, 0);
            res = curVector.Angle;
            TestCore.WriteLine("Vector2d(1e-10, 0).Angle = {0}", res);
            Assert(res == 0);

            curVector = new Vector2d(1.0E-09, 0);
            res = curVector.Angle;
            TestCore.WriteLine("Vector2d(1e-9, 0).Angle = {0}", res);
            Assert(res == 0);

            // The degenerate zero vector has no direction; the test requires 0 rather than an
            // exception or NaN.
            curVector = new Vector2d(0, 0);
            res = curVector.Angle;
            TestCore.WriteLine("Vector2d(0, 0).Angle = {0}", res);
            Assert(res == 0);

            // A straight-down vector shows the range convention: 1.5π, not a negative angle.
            curVector = new Vector2d(0, -1);
            res = curVector.Angle;
            TestCore.WriteLine("Vector2d(0, -1).Angle = {0}", res);
            Assert(res == 1.5 * System.Math.PI);

            curVector = new Vector2d(0, 1);
            res = curVector.Angle;
            TestCore.WriteLine("Vector2d(0, 1).Angle = {0}", res);
            Assert(res == 0.5 * System.Math.PI);

            // A very small negative X component must still map to exactly π, so Angle may not
            // round tiny components to zero before deciding the quadrant.
            curVector = new Vector2d(-1.0E-15, 0);
            res = curVector.Angle;
            TestCore.WriteLine("Vector2d(-1e-15, 0).Angle = {0}", res);
            Assert(res == System.Math.PI);

            curVector = new Vector2d(1.0E-15, 0);
            res = curVector.Angle;
            TestCore.WriteLine("Vector2d(1e-15, 0).Angle = {0}", res);
            Assert(res == 0);

            curVector = new Vector2d(0, -1.0E-15);
            res = curVector.Angle;
            TestCore.WriteLine("Vector2d(0, -1e-15).Angle = {0}", res);
            Assert(res == 1.5 * System.Math.PI);

            curVector = new Vector2d(0, 1.0E-15);
            res = curVector.Angle;
            TestCore.WriteLine("Vector2d(0, 1e-15).Angle = {0}", res);
            Assert(res == 0.5 * System.Math.PI);

            // Equal tiny components in the third quadrant must give exactly 1.25π, the same as
            // (-1, -1) would.
            curVector = new Vector2d(-1.0E-15, -1.0E-15);
            res = curVector.Angle;
            TestCore.WriteLine("Vector2d(-1e-15, -1e-15).Angle = {0}", res);
            Assert(res == 1.25 * System.Math.PI);

            curVector = new Vector2d(-1.0E-15, 1.0E-15);
            res = curVector.Angle;
            TestCore.WriteLine("Vector2d(-1e-15, 1e-15).Angle = {0}", curVector.Angle);
            Assert(res == 0.75 * System.Math.PI);

            curVector = new Vector2d(1.0E-15, -1.0E-15);
            res = curVector.Angle;
            TestCore.WriteLine("Vector2d(1e-15, -1e-15).Angle = {0}", curVector.Angle);
            Assert(res == 1.75 * System.Math.PI);

            curVector = new Vector2d(1.0E-15, 1.0E-15);
            res = curVector.Angle;
            TestCore.WriteLine("Vector2d(1e-15, 1e-15).Angle = {0}", curVector.Angle);
            Assert(res == 0.25 * System.Math.PI);
        }

        /// <summary>
        /// Checks Line.Angle against narrow windows around the expected direction of each line.
        /// Each line is then checked again after its Normal is set to a different axis. The asserts
        /// require the same window after the change. The windows bracket 0, π/2 ≈ 1.5707963, π ≈
        /// 3.1415927, 3π/2 ≈ 4.7123890 and 7π/4 ≈ 5.4977871. The last three lines leave the XY
        /// plane, and their direction vectors are (3, 3, 3), (3, 0, 3) and (0, 3, 3). Their
        /// expected angles are π/4, 0 and π/2, the angles of their X and Y parts.
        /// </summary>
        void Line_Angle_10649_Test()
        {
            double res = 0;

            using(Line line = new Line(new Point3d(0, 0, 0), new Point3d(100, 0, 0)))
            {
                res = line.Angle;
                TestCore.WriteLine("Line.Angle = {0}", res);
                // A window of ±1e-7 stands in for equality with zero, since the result is not
                // compared exactly.
                Assert(res < 0.0000001 && res > -0.0000001);

                // Vector3d.YAxis lies in the plane of this line's direction, yet the expected
                // window is unchanged.
                line.Normal = Vector3d.YAxis;
                res = line.Angle;
                TestCore.WriteLine("Line.Angle = {0}", res);
                Assert(res < 0.0000001 && res > -0.0000001);
            }

            using (Line line = new Line(new Point3d(0, 0, 0), new Point3d(0, 100, 0)))
            {
                res = line.Angle;
                TestCore.WriteLine("Line.Angle = {0}", res);
                Assert(res < 1.5707973 && res > 1.5707963);

                line.Normal = Vector3d.YAxis;
                res = line.Angle;
                TestCore.WriteLine("Line.Angle = {0}", res);
                Assert(res < 1.5707973 && res > 1.5707963);
            }

            // The reversed horizontal line runs toward -X, so its window brackets π.
            using (Line line = new Line(new Point3d(100, 0, 0), new Point3d(0, 0, 0)))
            {
                res = line.Angle;
                TestCore.WriteLine("Line.Angle = {0}", res);
                Assert(res < 3.1415933 && res > 3.1415923);

                line.Normal = Vector3d.YAxis;
                res = line.Angle;
                TestCore.WriteLine("Line.Angle = {0}", res);
                Assert(res < 3.1415933 && res > 3.1415923);
            }

            using (Line line = new Line(new Point3d(0, 100, 0), new Point3d(0, 0, 0)))
            {
                Vector3d v0 = new Vector3d(0, -100, 0);
                double a1 = v0.GetAngleTo(Vector3d.XAxis);
                Plane pl = new Plane(Point3d.Origin, Vector3d.XAxis, Vector3d.ZAxis);
                Vector2d v2 = v0.Convert2d(pl);
                double a0 = v2.Angle;
                double a2 = v0.AngleOnPlane(pl);


                res = line.Angle;
                TestCore.WriteLine("Line.Angle = {0}", res);
                // The line runs from (0, 100) to the origin, straight down, so the window brackets
                // 3π/2 ≈ 4.71238898.
                Assert(res < 4.712389 && res > 4.712388);

                line.Normal = Vector3d.YAxis;
                res = line.Angle;
                TestCore.WriteLine("Line.Angle = {0}", res);
                Assert(res < 4.712389 && res > 4.712388);
            }

            // The direction is (100, -100, 0), which is 315 degrees, so the window 5.4977867 to
            // 5.4977877 brackets 7π/4 ≈ 5.49778714.
            using (Line line = new Line(new Point3d(0, 100, 0), new Point3d(100, 0, 0)))
            {
                res = line.Angle;
                TestCore.WriteLine("Line.Angle = {0}", res);
                Assert(res < 5.4977877 && res > 5.4977867);

                line.Normal = Vector3d.YAxis;
                res = line.Angle;
                TestCore.WriteLine("Line.Angle = {0}", res);
                Assert(res < 5.4977877 && res > 5.4977867);
            }

            // The direction (3, 3, 3) has equal X and Y parts, so the expected window brackets π/4
            // ≈ 0.7853982.
            using (Line line = new Line(new Point3d(1, 2, 3), new Point3d(4, 5, 6)))
            {
                res = line.Angle;
                TestCore.WriteLine("Line.Angle = {0}", res);
                Assert(res < 0.785399 && res > 0.785398);

                line.Normal = -Vector3d.ZAxis;
                TestCore.WriteLine("Line.Normal = {0}", line.Normal);
                // Reading Normal back confirms that the assignment of -Z was kept before the angle
                // is measured again.
                Assert(-Vector3d.ZAxis == line.Normal);
                res = line.Angle;
                TestCore.WriteLine("Line.Angle = {0}", res);
                Assert(res < 0.785399 && res > 0.785398);
            }

            // The direction (3, 0, 3) has no Y part, so the expected angle is 0 even though the
            // line rises in Z.
            using (Line line = new Line(new Point3d(1, 2, 3), new Point3d(4, 2, 6)))
            {
                res = line.Angle;
                TestCore.WriteLine("Line.Angle = {0}", res);
                Assert(res < 0.0000001 && res > -0.0000001);

                line.Normal = -Vector3d.ZAxis;
                TestCore.WriteLine("Line.Normal = {0}", line.Normal);
                Assert(-Vector3d.ZAxis == line.Normal);
                res = line.Angle;
                TestCore.WriteLine("Line.Angle = {0}", res);
                Assert(res < 0.0000001 && res > -0.0000001);
            }

            // The direction (0, 3, 3) has no X part, so the expected window brackets π/2.
            using (Line line = new Line(new Point3d(1, 2, 3), new Point3d(1, 5, 6)))
            {
                res = line.Angle;
                TestCore.WriteLine("Line.Angle = {0}", res);
                Assert(res < +1.5707973 && res > +1.5707963);

                line.Normal = -Vector3d.ZAxis;
                TestCore.WriteLine("Line.Normal = {0}", line.Normal);
                Assert(-Vector3d.ZAxis == line.Normal);
                res = line.Angle;
                TestCore.WriteLine("Line.Angle = {0}", res);
                Assert(res < +1.5707973 && res > +1.5707963);
            }
        }

        /// <summary>
        /// Builds eight lines, each 10 long in X and in Y, starting farther from the origin each
        /// time. For each line it probes points just right of the end point, moving them farther
        /// out step by step. baseX becomes baseX * 10 + 9. From 55679 that gives 556799, then
        /// 5567999, and after eight rounds 5567999999999, about 5.6e12. At that size a double's
        /// spacing is about 0.001, so adding offsets such as 1e-11 to pEnd.X leaves it unchanged.
        /// </summary>
        void testLine_GetParameterAtPoint(double dX, double dY)
        {
            double factor = 10;
            double baseX = dX;
            // This starting value is overwritten at the top of each outer pass before it is used.
            double precision = 1e-11;
            for (int i = 1; i < 9; i++)
            {
                // The reset runs on every outer pass, so each line starts again at the smallest
                // offset.
                precision = 1e-12;
                baseX = baseX * factor + 9;
                Point3d pStart = new Point3d(baseX, dY, 0.0);
                Point3d pEnd = new Point3d(baseX + factor, dY + factor, 0.0);
                using (Line line = new Line(pStart, pEnd))
                {
                    // precision is multiplied by 10 before use, so with j counting down from 11 to
                    // 1 the offset is 10^-j: 1e-11 first, 0.1 last.
                    for (int j = 11; j > 0; j--)
                    {
                        precision *= factor; //shifting decimal point of precision to right
                        // The probe moves only in X from the end point, so apart from rounding it
                        // lies off the line's diagonal.
                        Point3d pt = new Point3d(pEnd.X + precision, pEnd.Y, 0.0);
                        try
                        {
                            line.GetParameterAtPoint(pt);
                        }
                        catch (Exception e)
                        {
                            // Any rejection must carry the "eInvalidInput" message. If no probe is
                            // rejected for a line, nothing is asserted for it.
                            Assert(e.Message == "eInvalidInput");
                            TestCore.WriteLine("Line {0}, {1}", pStart, pEnd);
                            // The printed j is the exponent of the first rejected offset: j = 5
                            // means the point 1e-5 away was the first one refused.
                            TestCore.WriteLine("precision - {0}", j);
                            // Setting j to 0 ends the inner loop, because j-- then gives -1 and j
                            // > 0 fails; the outer loop goes on to the next line.
                            j = 0;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Checks GetParameterAtPoint on a diagonal line from (55679, 4555707) to 10 units further
        /// in X and in Y, far from the origin. The parameter must be 0 at the start, about
        /// 14.1421356 (10√2) at the end, and about 7.0710678 (5√2) at the midpoint. So the
        /// parameter grows with distance along the line. A zero-length line is also tried. The
        /// offset probes in testLine_GetParameterAtPoint run last.
        /// </summary>
        void Line_getParamAtPoint_10692_Test()
        {
            double startX = 55679.0;
            double startY = 4555707.0;
            double scale = 10.0;
            Point3d startp = new Point3d(startX, startY, 0.0);
            Point3d endp = new Point3d(startX + scale, startY + scale, 0.0);
            using (Line line = new Line(startp, endp))
            {
                // A line whose start and end are the same point. For it, either a return value of
                // -1 or an exception with "eDegenerateGeometry" is accepted.
                using (Line line1 = new Line(endp, endp))
                {
                    double res1 = 0;
                    try
                    {
                        res1 = line1.GetParameterAtPoint(endp);
                        Assert(res1 == -1);
                    }
                    catch (Exception e)
                    {
                        Assert(e.Message == "eDegenerateGeometry");
                    }
                }
                
                // testing start point
                double res = line.GetParameterAtPoint(startp);
                Assert(res == 0.0);

                // testing end point
                res = line.Length;
                res = line.GetParameterAtPoint(endp);
                // The window 14.14213562 to 14.14213563 brackets 10√2 ≈ 14.142135624, the line's
                // length.
                Assert(res > 14.14213562 && res < 14.14213563);

                // testing point from the middle            
                Point3d pMiddle = new Point3d(startX + scale/2, startY + scale/2, 0.0);               
                double res2 = line.GetParameterAtPoint(pMiddle);
                // The midpoint sits 5 units along X and Y, so 5√2 ≈ 7.0710678 is expected, half
                // the end value.
                Assert(res2 > 7.0710678 && res2 < 7.07106782);
                // The same start coordinates seed the helper, whose first line begins at X =
                // 556799.
                testLine_GetParameterAtPoint(startX, startY);
            }
        }



        #endregion
    }
}
