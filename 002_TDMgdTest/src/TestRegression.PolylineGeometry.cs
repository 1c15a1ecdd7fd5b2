/*
 * Checks Teigha polyline geometry against fixed expectations: straightening spline-fit 2D and 3D
 * polylines, first derivatives, and conversions between parameter and point on Polyline2d and
 * Polyline3d. Each test reads a drawing through GetFileForRead and ReadDwgFile and finds entities
 * by fixed handles with TryGetObjectId. It opens them inside a transaction and checks results with
 * Assert, often on the exact exception message such as "eInvalidInput" or "eNullExtents".
 * Intermediate values are printed with WriteLine. Only the straighten test adds entities and saves
 * the database. The helpers take a database and a handle so the top-level tests can run one
 * sequence over several entities.
 */
using System;
using Teigha.Runtime;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using Exception = System.Exception;
namespace TD_MgdTest
{
    partial class TestRegression : TestCore
    {
        /// <summary>
        /// Runs the same straighten sequence on two drawings, each in its own database. It rebuilds
        /// one 2D polyline as a cubic spline fit, straightens it and checks its length, then calls
        /// PolylineStraighten on several handles. It repeats this for a 3D polyline rebuilt as a
        /// quadratic spline fit, then saves the result. If a handle lookup fails, its transaction
        /// is disposed without Commit, which aborts it, and the following PolylineStraighten calls
        /// still run.
        /// </summary>
        private void PolylineStraighten_10820_Test(string fileForRead)
        {
            using (Database database = CreateDatabase(false, true))
        {
            // Teigha.DatabaseServices.Polyline2d.Straighten

            string key = GetFileForRead("DbPolyLineTemplates.dwg", "*.dwg");
            database.ReadDwgFile(key, FileOpenMode.OpenForReadAndAllShare, false, "");
            // id2 and id3 are filled only by TryGetObjectId and are used only inside the branch
            // where that lookup succeeded.
            ObjectId id2 = new ObjectId();
            ObjectId id3 = new ObjectId();
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
            // The entity at handle 0x67 must be a Polyline2d; the cast throws InvalidCastException
            // for any other entity type.
            if (database.TryGetObjectId(new Handle(0x67), out id2))
            {
                using (Polyline2d pline = (Polyline2d)transaction.GetObject(id2, OpenMode.ForRead))
                {
                    // The current space record is opened for write because the new polyline is
                    // appended to it at the end of this block.
                    using (BlockTableRecord record = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        Point3dCollection fitPoints = new Point3dCollection();
                        DoubleCollection bulges = new DoubleCollection();

                        // Enumerating a Polyline2d yields the ObjectIds of its vertices in order,
                        // so the rebuilt polyline gets exactly one fit point per source vertex.
                        foreach (ObjectId obj in pline)
                        {
                            using (Vertex2d vertex = (Vertex2d)transaction.GetObject(obj, OpenMode.ForRead))
                            {
                                fitPoints.Add(vertex.Position);
                                // One bulge of 1 is added per vertex, so bulges and fitPoints
                                // always hold the same count.
                                bulges.Add(1);
                            }
                        }
                        // The arguments after the vertices are elevation 2, open, start width 1.3
                        // and end width 2.2; the first assert below requires Straighten to change
                        // the length of this spline-fit polyline.
                        using (Polyline2d pl = new Polyline2d(Poly2dType.CubicSplinePoly,
                                                                   fitPoints,
                                                                   2, false, 1.3, 2.2,
                                                                   bulges))
                        {
                            // Length must be read before Straighten because Straighten changes the
                            // polyline in place.
                            double oldLength = pl.Length;
                            pl.Straighten();
                            WriteLine(" Counter before Length {0}", oldLength);
                            WriteLine(" Counter after Length {0}", pl.Length);
                            // The exact inequality passes for any change in length, however small;
                            // the range check below pins the value to a window 1e-5 wide.
                            Assert(oldLength != pl.Length);
                            Assert(pl.Length > 12.79096 && pl.Length < 12.79097);

                            // The entity is appended to its owner before it is registered with the
                            // transaction, and Commit comes last so the new polyline is kept; the
                            // nested usings then dispose the already committed objects.
                            record.AppendEntity(pl);
                            transaction.AddNewlyCreatedDBObject(pl, true);
                            transaction.Commit();
                        }
                    }
                }
            }
            }
            // These calls run after the commit above, so the polyline added there is already part
            // of the database.
            PolylineStraighten(database, new Handle(0x62), true);
            PolylineStraighten(database, new Handle(0x67), true);
            PolylineStraighten(database, new Handle(0x6c), true);
            PolylineStraighten(database, new Handle(0x71), true);
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
            // The entity at handle 0x91 must be a Polyline3d; each PolylineVertex3d position
            // becomes one fit point of a new open quadratic spline-fit polyline.
            if (database.TryGetObjectId(new Handle(0x91), out id3))
            {
                using (Polyline3d pl = (Polyline3d)transaction.GetObject(id3, OpenMode.ForRead))
                    {
                    using (BlockTableRecord record = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        Point3dCollection fitPoints = new Point3dCollection();

                        foreach (ObjectId obj in pl)
                        {
                            using (PolylineVertex3d vertex = (PolylineVertex3d)transaction.GetObject(obj, OpenMode.ForRead))
                            {
                                fitPoints.Add(vertex.Position);
                            }
                        }
                        // The last argument makes the polyline open; unlike the 2D case there are
                        // no bulges, widths or elevation.
                        using (Polyline3d polyline = new Polyline3d(Poly3dType.QuadSplinePoly,
                                                                   fitPoints,
                                                                   false))
                        {
                            double oldLength = polyline.Length;
                            polyline.Straighten();
                            WriteLine(" Counter before Length {0}", oldLength);
                            WriteLine(" Counter after Length {0}", polyline.Length);
                            Assert(oldLength != polyline.Length);
                            // The straightened 3D length must lie between 14.7078 and 14.7079, a
                            // window of 1e-4.
                            Assert(polyline.Length > 14.7078 && polyline.Length < 14.7079);

                            // A second Straighten on the already straightened polyline has no
                            // assert after it, so this call only has to complete without an
                            // exception.
                            polyline.Straighten();
                            record.AppendEntity(polyline);
                            transaction.AddNewlyCreatedDBObject(polyline, true);
                            transaction.Commit();
                        }
                    }
                }
            }
            }
            // These three calls pass false, unlike the earlier group; 0x91 is the handle of the
            // Polyline3d read above.
            PolylineStraighten(database, new Handle(0x76), false);
            PolylineStraighten(database, new Handle(0x7b), false);
            PolylineStraighten(database, new Handle(0x91), false);

            SaveAs(database, "PolylineStraighten_10820_Test_");
        }
        // This is the same sequence for Pl_PointAtParam.dwg. Handle 0x67 must give the same
        // straightened 2D length, while the 3D source is handle 0xa0 with its own expected length.
        using (Database database = CreateDatabase(false, true))
        {
            string key = GetFileForRead("Pl_PointAtParam.dwg", "*.dwg");
            database.ReadDwgFile(key, FileOpenMode.OpenForReadAndAllShare, false, "");
            ObjectId id2 = new ObjectId();
            ObjectId id3 = new ObjectId();
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
            if (database.TryGetObjectId(new Handle(0x67), out id2))
            {
                using (Polyline2d pline = (Polyline2d)transaction.GetObject(id2, OpenMode.ForRead))
                {
                    using (BlockTableRecord record = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        Point3dCollection fitPoints = new Point3dCollection();
                        DoubleCollection bulges = new DoubleCollection();

                        foreach (ObjectId obj in pline)
                        {
                            using (Vertex2d vertex = (Vertex2d)transaction.GetObject(obj, OpenMode.ForRead))
                            {
                                fitPoints.Add(vertex.Position);
                                bulges.Add(1);
                            }
                        }
                        using (Polyline2d pl = new Polyline2d(Poly2dType.CubicSplinePoly,
                                                                   fitPoints,
                                                                   2, false, 1.3, 2.2,
                                                                   bulges))
                        {
                            double oldLength = pl.Length;
                            pl.Straighten();
                            WriteLine(" Counter before Length {0}", oldLength);
                            WriteLine(" Counter after Length {0}", pl.Length);
                            Assert(oldLength != pl.Length);
                            Assert(pl.Length > 12.79096 && pl.Length < 12.79097);

                            // Here the 2D polyline, not the 3D one, is straightened a second time;
                            // nothing is asserted afterwards.
                            pl.Straighten();
                            record.AppendEntity(pl);
                            transaction.AddNewlyCreatedDBObject(pl, true);
                            transaction.Commit();
                        }
                    }
                }
            }
            }
            PolylineStraighten(database, new Handle(0x62), true);
            PolylineStraighten(database, new Handle(0x67), true);
            PolylineStraighten(database, new Handle(0x6c), true);
            PolylineStraighten(database, new Handle(0x71), true);
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
            if (database.TryGetObjectId(new Handle(0xa0), out id3))
            {
                using (Polyline3d pl = (Polyline3d)transaction.GetObject(id3, OpenMode.ForRead))
                    {
                    using (BlockTableRecord record = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        Point3dCollection fitPoints = new Point3dCollection();

                        foreach (ObjectId obj in pl)
                        {
                            using (PolylineVertex3d vertex = (PolylineVertex3d)transaction.GetObject(obj, OpenMode.ForRead))
                            {
                                fitPoints.Add(vertex.Position);
                            }
                        }
                        using (Polyline3d polyline = new Polyline3d(Poly3dType.QuadSplinePoly,
                                                                   fitPoints,
                                                                   false))
                        {
                            double oldLength = polyline.Length;
                            polyline.Straighten();
                            WriteLine(" Counter before Length {0}", oldLength);
                            WriteLine(" Counter after Length {0}", polyline.Length);
                            Assert(oldLength != polyline.Length);
                            // The window is 1e-5 wide, from 15.47348 to 15.47349.
                            Assert(polyline.Length > 15.47348 && polyline.Length < 15.47349);

                            record.AppendEntity(polyline);
                            transaction.AddNewlyCreatedDBObject(polyline, true);
                            transaction.Commit();
                        }
                    }
                }
            }
            }
            PolylineStraighten(database, new Handle(0x76), false);
            PolylineStraighten(database, new Handle(0x7b), false);
            // Handle 0xa0 takes the place that 0x91 had for the first drawing.
            PolylineStraighten(database, new Handle(0xa0), false);

                SaveAs(database, "PolylineStraighten_10820_Test2_");
            }
        }

        /// <summary>
        /// Probes Polyline3d.GetFirstDerivative on one entity at negative, integer and fractional
        /// parameters. iStart is the first integer parameter the loop tries. iLastIndex is the
        /// highest integer for which a derivative may still be returned. The outer catch accepts an
        /// eInvalidInput raised anywhere in the method, including the lookup and open.
        /// </summary>
        private void Polyline3D_GetFirstDerivative(Database database, Handle hdl, int iStart, int iLastIndex)
        {
            try
            {
                ObjectId id = new ObjectId();
                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    if (database.TryGetObjectId(hdl, out id))
                    {
                        using (Polyline3d pline = (Polyline3d)transaction.GetObject(id, OpenMode.ForRead))
                        {
                            WriteLine("  Start {0}", pline);
                            try
                            {
                                // Negative parameters are expected to fail. The first call that
                                // throws ends this block, so the calls after it are skipped, and a
                                // call that returns is only printed.
                                WriteLine("GetFirstDerivative(-0.1) {0}", pline.GetFirstDerivative(-0.1));
                                WriteLine("GetFirstDerivative(-0.9) {0}", pline.GetFirstDerivative(-0.9));
                                WriteLine("GetFirstDerivative(-1) {0}", pline.GetFirstDerivative(-1));
                            }
                            catch (Exception e)
                            {
                                Assert(e.Message == "eInvalidInput");
                            }
                            try
                            {
                                WriteLine(" GetFirstDerivative(0) {0}", pline.GetFirstDerivative(0));
                                // For handle 0x62 (iStart 3, iLastIndex 4), parameters 3, 3.1, 4
                                // and 4.1 may return. If GetFirstDerivative(5) also returns, the
                                // assert sees 5 > 4 and fails, so eInvalidInput must come at or
                                // before parameter 5. An earlier exception also passes, and the
                                // bound of 50 only caps the loop.
                                for (int i = iStart; i < 50; i++)
                                {
                                    WriteLine(" GetFirstDerivative({0}) {1}", i, pline.GetFirstDerivative(i));
                                    // The assert sits between the integer and fractional calls, so
                                    // it catches a derivative returned at any integer above
                                    // iLastIndex.
                                    Assert(i <= iLastIndex);
                                    WriteLine("   GetFirstDerivative({0}) {1}", (i + 0.1), pline.GetFirstDerivative(i + 0.1));
                                }
                            }
                            catch (Exception e)
                            {
                                Assert(e.Message == "eInvalidInput");
                            }

                            WriteLine("  Finish");
                        }
                    }
                }
                return;
            }
            catch (Exception e)
            {
                Assert(e.Message == "eInvalidInput");
            }
        }
        #region Polyline3d GetFirstDerivative 10833
        /// <summary>
        /// Two polylines outside any database are checked first, and each expects its own error
        /// message. The test then runs the derivative probe on six handles of Polylines3d.dwg with
        /// their (iStart, iLastIndex) pairs. Handle 140 is written in decimal and equals 0x8C.
        /// </summary>
        private void Polyline3D_GetFirstDerivative_10833_Test(string fileForRead)
        { // eNullExtents
            try
            {
                // A Polyline3d with no vertices must throw eNullExtents; if the call returns, its
                // value is only printed.
                Polyline3d pline = new Polyline3d();
                WriteLine("GetFirstDerivative(0) {0}", pline.GetFirstDerivative(0));
            }
            catch (Exception e)
            {
                Assert(e.Message == "eNullExtents");
            }
            // eInvalidInput
            try
            {
                // For the same call, an empty Polyline2d must instead throw eInvalidInput.
                Polyline2d pl2dLine = new Polyline2d();
                WriteLine("GetFirstDerivative(0) {0}", pl2dLine.GetFirstDerivative(0));
            }
            catch (Exception e)
            {
                Assert(e.Message == "eInvalidInput");
            }
            using (Database database = CreateDatabase(false, true))
        {
            string key = GetFileForRead("Polylines3d.dwg", "*.dwg");
            database.ReadDwgFile(key, FileOpenMode.OpenForReadAndAllShare, false, "");
            // Each pair lets a few integers pass before the failure is required: 3 to 4 for 0x62,
            // 30 to 32 for 0x67 and 140, 1 to 3 for 0xb1, 14 to 16 for 0xb6 and 6 to 8 for 0xcc.
            Polyline3D_GetFirstDerivative(database, new Handle(0x62), 3, 4);
            Polyline3D_GetFirstDerivative(database, new Handle(0x67), 30, 32);
            Polyline3D_GetFirstDerivative(database, new Handle(140), 30, 32);
            Polyline3D_GetFirstDerivative(database, new Handle(0xb1), 1, 3);
            Polyline3D_GetFirstDerivative(database, new Handle(0xb6), 14, 16);
            Polyline3D_GetFirstDerivative(database, new Handle(0xcc), 6, 8);
        }
    }
        #endregion
        #region Polyline3d GetParameterAtPoint 10842
        /// <summary>
        /// Checks Polyline3d.GetParameterAtPoint on one entity: near its start point, at two points
        /// the caller supplies, and at the end parameter when the polyline is closed. testError is
        /// the message accepted if the lookup of testPoint2 throws. A throw for testPoint is not
        /// caught here, so it leaves the method and the transaction is disposed without Commit.
        /// </summary>
        private void Polyline3D_GetParameterAtPoint(Database database, Handle hdl, Point3d testPoint, Point3d testPoint2, string testError)
        {
            WriteLine(" hdl {0}", hdl);
            ObjectId id = new ObjectId();
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                if (database.TryGetObjectId(hdl, out id))
                {
                    using (Polyline3d pline = (Polyline3d)transaction.GetObject(id, OpenMode.ForRead))
                    {
                        WriteLine("  Start {0}", pline);
                        Point3d point = pline.StartPoint;
                        double num;
                        try
                        {
                            //GetParameterAtPoint can return error if the input point is too far away from the polyline
                            //AME returns point slightly away from Polyline && GetParameterAtPoint is not tolerant
                            num = pline.GetParameterAtPoint(point);
                            WriteLine("GetParameterAtPoint({0}) {1}", point, num);
                            // The start point must map to exactly parameter 0.
                            Assert(0.0 == num);

                            // X offsets of 1e-11, 1e-10 and 1e-9 move the point off the start by
                            // growing amounts, and each returned parameter must be non-zero.
                            // Assert(false) is reached only if all three return, so one of them is
                            // expected to throw eInvalidInput.
                            Point3d p2 = new Point3d(point.X + 1e-11, point.Y, point.Z);
                            num = pline.GetParameterAtPoint(p2);
                            WriteLine("GetParameterAtPoint({0}) {1}", p2, num);
                            Assert(0.0 != num);
                            p2 = new Point3d(point.X + 1e-10, point.Y, point.Z);
                            num = pline.GetParameterAtPoint(p2);
                            WriteLine("GetParameterAtPoint({0}) {1}", p2, num);
                            Assert(0.0 != num);

                            p2 = new Point3d(point.X + 1e-9, point.Y, point.Z);
                            num = pline.GetParameterAtPoint(p2);
                            WriteLine("GetParameterAtPoint({0}) {1}", p2, num);
                            Assert(0.0 != num);
                            Assert(false);
                        }
                        catch (Exception e)
                        {
                            Assert(e.Message == "eInvalidInput");
                        }
                        try
                        {
                            // This repeats the probe on the other side of the start point with
                            // negative X offsets; it is a separate try, so it runs even if the
                            // positive side threw.
                            Point3d p2 = new Point3d(point.X - 1e-11, point.Y, point.Z);
                            num = pline.GetParameterAtPoint(p2);
                            WriteLine("GetParameterAtPoint({0}) {1}", p2, num);
                            Assert(0.0 != num);
                            p2 = new Point3d(point.X - 1e-10, point.Y, point.Z);
                            num = pline.GetParameterAtPoint(p2);
                            WriteLine("GetParameterAtPoint({0}) {1}", p2, num);
                            Assert(0.0 != num);
                            p2 = new Point3d(point.X - 1e-9, point.Y, point.Z);
                            num = pline.GetParameterAtPoint(p2);
                            WriteLine("GetParameterAtPoint({0}) {1}", p2, num);
                            Assert(0.0 != num);
                            Assert(false);
                        }
                        catch (Exception e)
                        {
                            Assert(e.Message == "eInvalidInput");
                        }
                        WriteLine("  Second part");

                        // These points are printed only; nothing asserts them.
                        WriteLine("GetPointAtParameter(1) {0}", pline.GetPointAtParameter(1));
                        WriteLine("GetPointAtParameter(2) {0}", pline.GetPointAtParameter(2));

                        // testPoint must resolve without an exception and to a non-zero parameter.
                        num = pline.GetParameterAtPoint(testPoint);
                        WriteLine("GetParameterAtPoint({0}) {1}", testPoint, num);
                        Assert(0.0 != num);
                        try
                        {
                            // For testPoint2, either a non-zero parameter is returned or the
                            // exception message must equal testError.
                            num = pline.GetParameterAtPoint(testPoint2);
                            WriteLine("GetParameterAtPoint({0}) {1}", testPoint2, num);
                            Assert(0.0 != num);
                        }
                        catch (Exception e)
                        {
                            Assert(e.Message == testError);
                        }

                        //  EndParam
                        if (pline.Closed)
                        {
                            WriteLine("  EndParam");
                            // For a closed polyline, EndParam and then EndParam - 0.1 are
                            // converted to a point and back; the results are printed without
                            // asserts.
                            Point3d pointCL = pline.GetPointAtParameter(pline.EndParam);
                            WriteLine("GetPointAtParameter({0}) {1}", pline.EndParam, pointCL);
                            num = pline.GetParameterAtPoint(pointCL);
                            WriteLine("GetParameterAtPoint({0}) {1}", pointCL, num);
                            pointCL = pline.GetPointAtParameter(pline.EndParam - 0.1);
                            WriteLine("GetPointAtParameter({0}) {1}", pline.EndParam-0.1, pointCL);
                            num = pline.GetParameterAtPoint(pointCL);
                            WriteLine("GetParameterAtPoint({0}) {1}", pointCL, num);
                        }
                        WriteLine("  Finish");
                    }
                }
                // Commit is reached only if no exception escaped above; nothing in this method
                // modifies the entity.
                transaction.Commit();
            }
        }
        /// <summary>
        /// Runs three stages: an empty Polyline3d outside any database must throw eNullExtents, and
        /// a one-vertex Polyline3d in a new database must throw eInvalidInput. The parameter probe
        /// then runs on six polylines of Polylines3d.dwg.
        /// </summary>
        private void Polyline3D_GetParameterAtPoint_10842()
        {
            using (Polyline3d polyline = new Polyline3d())
            {
                try
                {
                    WriteLine("GetParameterAtPoint(0) {0}", polyline.GetParameterAtPoint(new Point3d(0, 0, 0)));
                }
                catch (Exception e)
                {
                    Assert(e.Message == "eNullExtents");
                }
            }

            // eInvalidInput
            using (Database database = CreateDatabase(true, true))
            {
                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    // ObjectId.GetObject opens the record through the transaction started above;
                    // the finally block disposes it whether or not the inner code throws.
                    BlockTableRecord record = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                    try
                    {
                        using (Polyline3d polyline = new Polyline3d())
                        {
                            // The polyline is appended to the current space and registered with
                            // the transaction before its single vertex is added.
                            record.AppendEntity(polyline);
                            transaction.AddNewlyCreatedDBObject(polyline, true);
                            PolylineVertex3d polylineVertex = new PolylineVertex3d(new Point3d(0, 0, 0));
                            polyline.AppendVertex(polylineVertex);

                            try
                            {// Polyline should have at least 2 vertexes
                                WriteLine("GetParameterAtPoint(0) {0}", polyline.GetParameterAtPoint(new Point3d(0, 0, 0)));
                            }
                            catch (Exception e)
                            {
                                Assert(e.Message == "eInvalidInput");
                            }
                            // The vertex is disposed explicitly after the lookup, and the polyline
                            // is disposed by its using block before Commit.
                            polylineVertex.Dispose();
                        }
                    }
                    finally
                    { // Added for correct dispose of BTR
                        if (record != null)
                            record.Dispose();
                    }

                    transaction.Commit();
                }
            }
            using (Database database = CreateDatabase(false, true))
            {
                string key = GetFileForRead("Polylines3d.dwg", "*.dwg");
                database.ReadDwgFile(key, FileOpenMode.OpenForReadAndAllShare, false, "");
                // m_Type != kQuadSplinePoly && m_Type != kCubicSplinePoly 
                Polyline3D_GetParameterAtPoint(database, new Handle(0x62), new Point3d(3, 15, 7), new Point3d(4, 20, 1), "");
                // The two test points are passed as full-precision coordinates; both must return
                // non-zero parameters unless an exception matches testError.
                Polyline3D_GetParameterAtPoint(database, new Handle(0x67),
                                            new Point3d(12.2497398543184, 13.9037460978148, 4.29500520291363),
                                            new Point3d(12.4828303850156, 14.340790842872, 4.8735691987513), "");
                Polyline3D_GetParameterAtPoint(database, new Handle(140),
                                            new Point3d(23.0189151085898, 15.8607409396574, 4.79678985823459),
                                            new Point3d(23.1899958600472, 16.3892226958925, 4.58677117250176), "");
                // m_Type == kQuadSplinePoly || m_Type == kCubicSplinePoly
                Polyline3D_GetParameterAtPoint(database, new Handle(0xb1), new Point3d(3, -5, 7), new Point3d(4, 0, 1), "");
                Polyline3D_GetParameterAtPoint(database, new Handle(0xb6),
                                            new Point3d(11.4765625, -7.2578125, 1.59375),
                                            new Point3d(11.90625, -6.53125, 2.875), "");
                // Only 0xcc passes eInvalidInput as testError, so only for this entity may the
                // lookup of the second test point throw that message.
                Polyline3D_GetParameterAtPoint(database, new Handle(0xcc),
                                            new Point3d(21.705078125, -6.810546875, 2.0546875),
                                            new Point3d(22.328125, -5.609375, 3.1251), "eInvalidInput");
            }
        }
        #endregion
        #region Polyline2D GetParameterAtPoint 10843
        /// <summary>
        /// Probes Polyline2d.GetParameterAtPoint at testPoint and at X offsets of plus and minus
        /// 1e-11, 1e-10 and 1e-9, in two separate try blocks. With bCheck true, testPoint must map
        /// to parameter 0 and each block must throw before it ends. With bCheck false, results are
        /// only printed and any exception must be eInvalidInput. Each block stops at its first
        /// exception.
        /// </summary>
        private void Polyline2D_GetParameterAtPoint_Tol(Polyline2d pline, Point3d testPoint, bool bCheck)
        {
            double num;
            try
            {
                num = pline.GetParameterAtPoint(testPoint);
                WriteLine("GetParameterAtPoint({0}) {1}", testPoint, num);
                if (bCheck)
                    Assert(0.0 == num);
                // Unlike the 3D probe, returned parameters for the offset points are never
                // asserted non-zero here.
                Point3d p2 = new Point3d(testPoint.X + 1e-11, testPoint.Y, testPoint.Z);
                num = pline.GetParameterAtPoint(p2);
                WriteLine("GetParameterAtPoint({0}) {1}", p2, num);
                p2 = new Point3d(testPoint.X + 1e-10, testPoint.Y, testPoint.Z);
                num = pline.GetParameterAtPoint(p2);
                WriteLine("GetParameterAtPoint({0}) {1}", p2, num);
                p2 = new Point3d(testPoint.X + 1e-9, testPoint.Y, testPoint.Z);
                num = pline.GetParameterAtPoint(p2);
                WriteLine("GetParameterAtPoint({0}) {1}", p2, num);
                // This is reached only if all four calls returned; with bCheck true that counts as
                // a failure.
                if (bCheck)
                    Assert(false);
            }
            catch (Exception e)
            {
                Assert(e.Message == "eInvalidInput");
            }
            try
            {
                Point3d p2 = new Point3d(testPoint.X - 1e-11, testPoint.Y, testPoint.Z);
                num = pline.GetParameterAtPoint(p2);
                WriteLine("GetParameterAtPoint({0}) {1}", p2, num);
                p2 = new Point3d(testPoint.X - 1e-10, testPoint.Y, testPoint.Z);
                num = pline.GetParameterAtPoint(p2);
                WriteLine("GetParameterAtPoint({0}) {1}", p2, num);
                p2 = new Point3d(testPoint.X - 1e-9, testPoint.Y, testPoint.Z);
                num = pline.GetParameterAtPoint(p2);
                WriteLine("GetParameterAtPoint({0}) {1}", p2, num);
                if (bCheck)
                    Assert(false);
            }
            catch (Exception e)
            {
                Assert(e.Message == "eInvalidInput");
            }
        }
        /// <summary>
        /// Runs the tolerance probe at the start point with checks and at both test points without
        /// them. It then round-trips parameter to point to parameter at 1, 1.2, 2, 2.2 and so on up
        /// to 49.2. For a closed polyline it also checks EndParam and the values 0.1 on either side
        /// of it. The transaction commits with no changes.
        /// </summary>
        private void Polyline2D_GetParameterAtPoint(Database database, Handle hdl, Point3d testPoint, Point3d testPoint2)
        {
            ObjectId id = new ObjectId();
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                if (database.TryGetObjectId(hdl, out id))
                {
                    using (Polyline2d pline = (Polyline2d)transaction.GetObject(id, OpenMode.ForRead))
                    {
                        WriteLine("  Start {0}", pline);
                        Polyline2D_GetParameterAtPoint_Tol(pline, pline.StartPoint, true);
                        WriteLine("-------------- Test point --------------");
                        Polyline2D_GetParameterAtPoint_Tol(pline, testPoint, false);
                        WriteLine("-------------- Test point 2 --------------");
                        Polyline2D_GetParameterAtPoint_Tol(pline, testPoint2, false);
                        WriteLine("  Second part /////////////////////////////////");
                        try
                        {
                            // Nothing in the loop condition depends on the polyline. The loop ends
                            // at the first exception, which must be eInvalidInput, or after i =
                            // 49, and the round-trip values are printed but not compared.
                            for (int i = 1; i < 50; i++)
                            {
                                double num2 = i;
                                Point3d point = pline.GetPointAtParameter(num2);
                                WriteLine("GetPointAtParameter({0}) {1}", num2, point);
                                double num = pline.GetParameterAtPoint(point);
                                WriteLine("GetParameterAtPoint({0}) {1}", point, num);
                                num2 = num2 + 0.2;
                                point = pline.GetPointAtParameter(num2);
                                WriteLine("GetPointAtParameter({0}) {1}", num2, point);
                                num = pline.GetParameterAtPoint(point);
                                WriteLine("GetParameterAtPoint({0}) {1}", point, num);
                            }
                        }
                        catch (Exception e)
                        {
                            Assert(e.Message == "eInvalidInput");
                        }
                        // There is no catch here: if any call throws, such as
                        // GetPointAtParameter(EndParam + 0.1), the exception leaves the method and
                        // the transaction is disposed without Commit.
                        if (pline.Closed)
                        {
                            WriteLine("---Closed---");
                            WriteLine("  EndParam");
                            Point3d point = pline.GetPointAtParameter(pline.EndParam);
                            WriteLine("GetPointAtParameter({0}) {1}", pline.EndParam, point);
                            double num = pline.GetParameterAtPoint(point);
                            WriteLine("GetParameterAtPoint({0}) {1}", point, num);
                            point = pline.GetPointAtParameter(pline.EndParam+0.1);
                            WriteLine("GetPointAtParameter({0}) {1}", pline.EndParam+0.1, point);
                            num = pline.GetParameterAtPoint(point);
                            WriteLine("GetParameterAtPoint({0}) {1}", point, num);
                            point = pline.GetPointAtParameter(pline.EndParam - 0.1);
                            WriteLine("GetPointAtParameter({0}) {1}", pline.EndParam - 0.1, point);
                            num = pline.GetParameterAtPoint(point);
                            WriteLine("GetParameterAtPoint({0}) {1}", point, num);
                        }
                        WriteLine("  Finish");
                    }
                }
                transaction.Commit();
            }
        }
        #endregion
    }
}
