/*
 * Regression checks for the Teigha .NET API, run inside the TestCore harness. The helix check
 * builds three helices in a new database and asserts how StartPoint reacts to later changes of
 * AxisVector, the axis point and BaseRadius. The polyline checks read sample DWG files, find
 * entities by fixed handle with TryGetObjectId, and compare points at given parameters with
 * hard-coded values using exact floating equality. Extra derivatives and points are only printed
 * through WriteLine. Wherever a check catches an exception, Assert accepts it only when its
 * message is eInvalidInput. PolylineStraighten is the one helper that writes: it straightens a
 * polyline and commits.
 */
using System;
using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace TD_MgdTest
{
    partial class TestRegression : TestCore
    {
        /// <summary>
        /// Builds three helices in the current space and checks how the stored start point is
        /// re-evaluated as axis, axis point and radius change, then saves the drawing after the
        /// commit.
        /// </summary>
        private void HelixTest_BaseRadius_10769_Test()
        {
            using (Database testDb = CreateDatabase(true, true))
            {
                using (Transaction tr = testDb.TransactionManager.StartTransaction())
                {
                    // Opened for write because AppendEntity needs it; the finally block disposes
                    // it, while the helices stay owned by the transaction through
                    // AddNewlyCreatedDBObject.
                    BlockTableRecord currentSpace = (BlockTableRecord)testDb.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                    try
                    {
                        Helix helix = new Helix();
                        // The helix is appended and registered with the transaction before any
                        // property is set; the other two helices follow the same order.
                        currentSpace.AppendEntity(helix);
                        tr.AddNewlyCreatedDBObject(helix, true);

                        helix.AxisVector = Vector3d.YAxis;
                        helix.Constrain = ConstrainType.Height;
                        helix.Height = 4.0;
                        helix.SetAxisPoint(new Point3d(-20.0, 10.0, 0.0));
                        helix.StartPoint = new Point3d(-20.0, 20.0, 0.0);
                        // StartPoint was set 10 units above the axis point, but that offset (0,
                        // 10, 0) runs along the Y axis, and the asserts expect the start point to
                        // be read back as the axis point (-20, 10, 0) itself.
                        Point3d pt = helix.StartPoint;
                        Assert(pt.X == -20.0);
                        Assert(pt.Y == 10.0);
                        Assert(helix.StartPoint == helix.GetAxisPoint());

                        // Radii, turn count and twist are set only after the start point has been
                        // fixed; CreateHelix then builds the curve from all of them.
                        helix.TopRadius = 4.0;
                        helix.BaseRadius = 4.0;
                        helix.Turns = 3.0;
                        helix.Twist = false;
                        helix.CreateHelix();


                        // Unlike the first helix, this one gets its start point before any axis
                        // vector is chosen, so the following steps show how the start point
                        // follows later axis changes.
                        Helix helix2 = new Helix();
                        currentSpace.AppendEntity(helix2);
                        tr.AddNewlyCreatedDBObject(helix2, true);

                        helix2.Constrain = ConstrainType.Height;
                        helix2.Height = 4.0;
                        helix2.SetAxisPoint(new Point3d(-20.0, 10.0, 0.0));
                        // The start point is given Z = 1, but the asserts expect it back with Z =
                        // 0 while X and Y keep the set values (-20, 20).
                        helix2.StartPoint = new Point3d(-20.0, 20.0, 1);
                        Point3d pt1 = helix2.StartPoint;
                        Assert(pt1.X == -20.0);
                        Assert(pt1.Y == 20.0);
                        Assert(pt1.Z == 0.0);

                        // Switching the axis to Y makes the offset (0, 10, 0) from the axis point
                        // purely axial, so the start point is expected to become the axis point
                        // (-20, 10, 0), the same outcome as for the first helix.
                        helix2.AxisVector = Vector3d.YAxis;
                        Point3d pt2 = helix2.StartPoint;
                        Assert(pt2.X == -20.0);
                        Assert(pt2.Y == 10.0);
                        Assert(pt2.Z == 0.0);

                        // AxisVector is read back normalized: (10, 10, 10) comes back as its unit
                        // vector, each component 1/sqrt(3), about 0.577, which is what GetNormal
                        // yields for the comparison.
                        Vector3d axisVec = new Vector3d(10, 10, 10);
                        helix2.AxisVector = axisVec;
                        axisVec = axisVec.GetNormal();
                        Vector3d axisVecFromHelix = helix2.AxisVector;
                        Assert(axisVec == axisVecFromHelix);

                        Point3d axisPtToSet = new Point3d(10, 11, 15);
                        // The second argument is false here, while the third helix passes true.
                        // The asserts that follow check only StartPoint.
                        helix2.SetAxisPoint(axisPtToSet, false);
                        Point3d axisPtToGetBeforeCalcStartPoint = helix2.GetAxisPoint();
                        // Setting the start point exactly onto the axis point is accepted and read
                        // back unchanged as (10, 11, 15).
                        helix2.StartPoint = axisPtToSet;
                        Assert(axisPtToSet == helix2.StartPoint);

                        // With start point and axis point equal, the radial offset is the zero
                        // vector. Only Z is asserted after the radius change, and it must stay 15.
                        helix2.BaseRadius = 3.0;
                        pt2 = helix2.StartPoint;
                        Assert(15.0 == pt2.Z);


                        // The third helix uses the overload with true and then shows how
                        // BaseRadius rescales an existing radial offset.
                        Helix helix3 = new Helix();
                        currentSpace.AppendEntity(helix3);
                        tr.AddNewlyCreatedDBObject(helix3, true);

                        helix3.Constrain = ConstrainType.Height;
                        helix3.Height = 4.0;

                        helix3.AxisVector = Vector3d.YAxis;
                        // Axis Y through (-20, 0, 20). The start point (-20, 0, 10) lies 10 units
                        // away in -Z. BaseRadius 4 keeps that direction and shortens the distance
                        // to 4, so the expected point is (-20, 0, 20 - 4) = (-20, 0, 16), with X
                        // and Y unchanged.
                        helix3.SetAxisPoint(new Point3d(-20.0, 0.0, 20.0), true);
                        helix3.StartPoint = new Point3d(-20.0, 0.0, 10.0);
                        helix3.BaseRadius = 4.0;
                        Point3d pt3 = helix3.StartPoint;
                        Assert(pt3.X == -20.0);
                        Assert(pt3.Y == 0.0);
                        Assert(pt3.Z == 16.0);
                    }
                    finally
                    {
                        // Runs even when a setter or Assert throws. In that case the exception
                        // also skips Commit, so disposing the transaction rolls back the new
                        // helices.
                        if (currentSpace != null)
                            currentSpace.Dispose();
                    }
                    tr.Commit();
                }
                // The format string has no placeholders and the argument array is empty, so SaveAs
                // receives just HelixTest_. Saving happens after the transaction has committed.
                SaveAs(testDb, string.Format("HelixTest_", new object[] { }));
            }
        }




        /// <summary>
        /// Finds a polyline by handle and checks the points at parameters 0, 1, 1.5, 3 and 4
        /// against pt0 to pt4. When bIsPolyline2d is false, the object is cast to Polyline3d
        /// instead, whatever the caller's label. If the handle is not found, the method does
        /// nothing. The transaction only reads and is never committed.
        /// </summary>
        void CheckPolyline2d(Database database, Handle hdl, Point3d pt0, Point3d pt1, Point3d pt2, Point3d pt3, Point3d pt4, bool bIsPolyline2d)
        {
            ObjectId objectId;
            // Any exception from lookup, cast or evaluation ends the method here. Assert accepts
            // it only if the message is eInvalidInput, so an InvalidCastException from a wrong
            // flag makes the check fail.
            try
            {


                using (Transaction tr = database.TransactionManager.StartTransaction())
                {
                    if (database.TryGetObjectId(hdl, out objectId))
                    {
                        if (bIsPolyline2d)
                        {

                            using (Polyline2d polyline = (Polyline2d)tr.GetObject(objectId, OpenMode.ForRead))
                            {

                                WriteLine("  Start {0}", polyline);

                                // Derivatives at 3, 3.1, 4, 4.1 and 5 are only printed. If one
                                // call throws with eInvalidInput, the rest of this block is
                                // skipped, but the point checks below still run.
                                try
                                {
                                    WriteLine("GetFirstDerivative(3) {0}", polyline.GetFirstDerivative(3.0));
                                    WriteLine("GetFirstDerivative(3.1) {0}", polyline.GetFirstDerivative(3.1));

                                    WriteLine("GetFirstDerivative(4) {0}", polyline.GetFirstDerivative(4.0));
                                    WriteLine("GetFirstDerivative(4.1) {0}", polyline.GetFirstDerivative(4.1));

                                    WriteLine("GetFirstDerivative(5) {0}", polyline.GetFirstDerivative(5.0));
                                }
                                catch (System.Exception e)
                                {
                                    Assert(e.Message == "eInvalidInput");
                                }



                                WriteLine("  Start test GetPointAtParameter {0}", polyline.PolyType);
                                Point3d pnt = polyline.GetPointAtParameter(0);
                                // Only X and Y are compared, so the Z of pt0 to pt4 never matters.
                                // Exact equality is used, so expected values must come out
                                // bit-for-bit.
                                Assert(pt0.X == pnt.X && pt0.Y == pnt.Y);
                                WriteLine("{0}", pnt);

                                pnt = polyline.GetPointAtParameter(1.0);
                                Assert(pt1.X == pnt.X && pt1.Y == pnt.Y);
                                WriteLine("{0}", pnt);

                                pnt = polyline.GetPointAtParameter(1.5);
                                Assert(pt2.X == pnt.X && pt2.Y == pnt.Y);
                                WriteLine("{0}", pnt);

                                pnt = polyline.GetPointAtParameter(3.0);
                                Assert(pt3.X == pnt.X && pt3.Y == pnt.Y);
                                WriteLine("{0}", pnt);

                                pnt = polyline.GetPointAtParameter(4.0);
                                Assert(pt4.X == pnt.X && pt4.Y == pnt.Y);
                                WriteLine("{0}", pnt);

                                // Printed without asserts. A parameter past the polyline's range
                                // that throws jumps to the outer catch, so the remaining lines are
                                // not printed.
                                Point3d testPt3_6 = polyline.GetPointAtParameter(3.6);
                                WriteLine("testPt3.6 {0}", testPt3_6);
                                Point3d testPt4_9 = polyline.GetPointAtParameter(4.9);
                                WriteLine("testPt4.9 {0}", testPt4_9);
                                Point3d testPt5 = polyline.GetPointAtParameter(5.0);
                                WriteLine("testPt5 {0}", testPt5);
                                Point3d testPt5_2 = polyline.GetPointAtParameter(5.2);
                                WriteLine("testPt5.2 {0}", testPt5_2);
                                WriteLine("  End test GetPointAtParameter");
                            }
                        }
                        else
                        {
                            // Same sequence for a Polyline3d, except that the printed parameters
                            // go further, up to 17.
                            using (Polyline3d polyline3d = (Polyline3d)tr.GetObject(objectId, OpenMode.ForRead))
                            {
                                WriteLine("  Start {0}", polyline3d);

                                try
                                {
                                    WriteLine("GetFirstDerivative(3) {0}", polyline3d.GetFirstDerivative(3.0));
                                    WriteLine("GetFirstDerivative(3.1) {0}", polyline3d.GetFirstDerivative(3.1));

                                    WriteLine("GetFirstDerivative(4) {0}", polyline3d.GetFirstDerivative(4.0));
                                    WriteLine("GetFirstDerivative(4.1) {0}", polyline3d.GetFirstDerivative(4.1));

                                    WriteLine("GetFirstDerivative(5) {0}", polyline3d.GetFirstDerivative(5.0));
                                }
                                catch (System.Exception e)
                                {
                                    Assert(e.Message == "eInvalidInput");
                                }


                                WriteLine("  Start test GetPointAtParameter {0}", polyline3d.PolyType);

                                // For the template drawings the callers pass pt4 equal to pt0, so
                                // parameter 4 is expected back on the first vertex here too.
                                Point3d pnt = polyline3d.GetPointAtParameter(0);
                                Assert(pt0.X == pnt.X && pt0.Y == pnt.Y);
                                WriteLine("{0}", pnt);

                                pnt = polyline3d.GetPointAtParameter(1.0);
                                Assert(pt1.X == pnt.X && pt1.Y == pnt.Y);
                                WriteLine("{0}", pnt);

                                pnt = polyline3d.GetPointAtParameter(1.5);
                                Assert(pt2.X == pnt.X && pt2.Y == pnt.Y);
                                WriteLine("{0}", pnt);

                                pnt = polyline3d.GetPointAtParameter(3.0);
                                Assert(pt3.X == pnt.X && pt3.Y == pnt.Y);
                                WriteLine("{0}", pnt);

                                pnt = polyline3d.GetPointAtParameter(4.0);
                                Assert(pt4.X == pnt.X && pt4.Y == pnt.Y);
                                WriteLine("{0}", pnt);


                                // From here on nothing is asserted. The first call that throws
                                // ends the method through the outer catch, where the eInvalidInput
                                // rule applies.
                                Point3d testPt3_6 = polyline3d.GetPointAtParameter(3.6);
                                WriteLine("testPt3.6 {0}", testPt3_6);

                                Point3d testPt4_9 = polyline3d.GetPointAtParameter(4.9);
                                WriteLine("testPt4.9 {0}", testPt4_9);

                                Point3d testPt5_2 = polyline3d.GetPointAtParameter(5.2);
                                WriteLine("testPt5.2 {0}", testPt5_2);

                                Point3d testPt8 = polyline3d.GetPointAtParameter(8.0);
                                WriteLine("testPt8 {0}", testPt8);
                                Point3d testPt8_2 = polyline3d.GetPointAtParameter(8.2);
                                WriteLine("testPt8.2 {0}", testPt8_2);

                                Point3d testPt15 = polyline3d.GetPointAtParameter(15.0);
                                WriteLine("testPt15 {0}", testPt15);
                                Point3d testPt16 = polyline3d.GetPointAtParameter(16.0);
                                WriteLine("testPt16 {0}", testPt16);
                                Point3d testPt17 = polyline3d.GetPointAtParameter(17.0);
                                WriteLine("testPt17 {0}", testPt17);


                                WriteLine("  End test GetPointAtParameter");
                            }
                        }
                    }

                }
            }
            catch (System.Exception e)
            {
                Assert(e.Message == "eInvalidInput");
            }
        }

        /// <summary>
        /// Variant for 3D polylines that asserts only the point at parameter 0 against pt0 (X and
        /// Y). Derivatives and points at parameters 1 to 17 are printed. A missing handle leaves
        /// the method silent, and any exception must carry eInvalidInput.
        /// </summary>
        void CheckPolyline3d(Database database, Handle hdl, Point3d pt0)
        {
            ObjectId objectId;
            try
            {
                using (Transaction tr = database.TransactionManager.StartTransaction())
                {
                    if (database.TryGetObjectId(hdl, out objectId))
                    {
                        using (Polyline3d polyline3d = (Polyline3d)tr.GetObject(objectId, OpenMode.ForRead))
                        {
                            WriteLine("  Start {0}", polyline3d);

                            // As in CheckPolyline2d, a throwing derivative call skips only the
                            // rest of this block.
                            try
                            {
                                WriteLine("GetFirstDerivative(3) {0}", polyline3d.GetFirstDerivative(3.0));
                                WriteLine("GetFirstDerivative(3.1) {0}", polyline3d.GetFirstDerivative(3.1));

                                WriteLine("GetFirstDerivative(4) {0}", polyline3d.GetFirstDerivative(4.0));
                                WriteLine("GetFirstDerivative(4.1) {0}", polyline3d.GetFirstDerivative(4.1));

                                WriteLine("GetFirstDerivative(5) {0}", polyline3d.GetFirstDerivative(5.0));
                            }
                            catch (System.Exception e)
                            {
                                Assert(e.Message == "eInvalidInput");
                            }

                            WriteLine("  Start test GetPointAtParameter {0}", polyline3d.PolyType);
                            Point3d pnt = polyline3d.GetPointAtParameter(0);
                            Assert(pt0.X == pnt.X && pt0.Y == pnt.Y);
                            WriteLine("{0}", pnt);

                            // None of these values is asserted. The first parameter that throws
                            // ends the listing through the outer catch.
                            WriteLine("testPt1 {0}", polyline3d.GetPointAtParameter(1.0));
                            WriteLine("testPt1.5 {0}", polyline3d.GetPointAtParameter(1.5));

                            WriteLine("testPt3 {0}", polyline3d.GetPointAtParameter(3.0));

                            WriteLine("testPt3.6 {0}", polyline3d.GetPointAtParameter(3.6));

                            WriteLine("testPt4 {0}", polyline3d.GetPointAtParameter(4.0));
                            WriteLine("testPt4.9 {0}", polyline3d.GetPointAtParameter(4.9));
                            WriteLine("testPt5.2 {0}", polyline3d.GetPointAtParameter(5.2));

                            WriteLine("testPt8 {0}", polyline3d.GetPointAtParameter(8.0));
                            WriteLine("testPt8.2 {0}", polyline3d.GetPointAtParameter(8.2));

                            WriteLine("testPt15 {0}", polyline3d.GetPointAtParameter(15.0));
                            WriteLine("testPt16 {0}", polyline3d.GetPointAtParameter(16.0));
                            WriteLine("testPt17 {0}", polyline3d.GetPointAtParameter(17.0));

                            WriteLine("  End test GetPointAtParameter");
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Assert(e.Message == "eInvalidInput");
            }


        }

        /// <summary>
        /// Reads two sample drawings in turn and runs the polyline checks against entities at fixed
        /// handles. Each database is disposed before the next is created. The expected points are
        /// tied to the files' contents, so changing a drawing or its handles means updating the
        /// points here.
        /// </summary>
        private void DbPolyLineTemplates_10787_Test(string fileForRead)
        {
            ObjectId objectId;
            using (Database testDb = CreateDatabase(false, true))
            {
                // GetFileForRead resolves the sample file name. ReadDwgFile then opens it with
                // read sharing, no code-page conversion and an empty password.
                string filePath = GetFileForRead(@"DbPolyLineTemplates.dwg", "*.dwg");
                testDb.ReadDwgFile(filePath, System.IO.FileShare.Read, false, "");
                // For handles 98 to 113 the last point repeats the first, so parameter 4 is
                // expected back at the start. Each template is the previous one shifted 10 units
                // in X. The later calls pass false and go through the Polyline3d branch. Their
                // expected values such as 11.2421875 = 11 + 31/128 are exact binary fractions,
                // which the exact comparison needs.
                CheckPolyline2d(testDb, new Handle(98), new Point3d(2, 32, 0), new Point3d(3, 38, 0), new Point3d(3.5, 39, 0), new Point3d(6, 44, 0), new Point3d(2, 32, 0), true);
                CheckPolyline2d(testDb, new Handle(103), new Point3d(12, 32, 0), new Point3d(13, 38, 0), new Point3d(13.5, 39, 0), new Point3d(16, 44, 0), new Point3d(12, 32, 0), true);
                CheckPolyline2d(testDb, new Handle(108), new Point3d(22, 32, 0), new Point3d(23, 38, 0), new Point3d(23.5, 39, 0), new Point3d(26, 44, 0), new Point3d(22, 32, 0), true);
                CheckPolyline2d(testDb, new Handle(113), new Point3d(32, 32, 0), new Point3d(33, 38, 0), new Point3d(33.5, 39, 0), new Point3d(36, 44, 0), new Point3d(32, 32, 0), true);

                //quadratic
                CheckPolyline2d(testDb, new Handle(118), new Point3d(1, 12, 0), new Point3d(2, 12, 0), new Point3d(2.5, 13.5, 0), new Point3d(5, 12, 0), new Point3d(1, 12, 0), false);

                //cubic
                CheckPolyline2d(testDb, new Handle(123), new Point3d(11, 12, 0), new Point3d(11.2421875, 12.0234375, 0), new Point3d(11.35546875, 12.05859375, 0), new Point3d(11.6796875, 12.2109375, 0), new Point3d(11.875, 12.375, 0), false);

                //bezier
                CheckPolyline2d(testDb, new Handle(145), new Point3d(21, 12.0, 0), new Point3d(21.376953125, 12.123046875, 0), new Point3d(21.5712890625, 12.2724609375, 0), new Point3d(22.177734375, 12.791015625, 0), new Point3d(22.625, 13.125, 0), false);

                // Handle 206 gets only printed derivatives at parameters 1 to 3, with the same
                // eInvalidInput rule. If the handle is missing, the if skips the whole using
                // block.
                using (Transaction tr = testDb.TransactionManager.StartTransaction())
                {
                    if (testDb.TryGetObjectId(new Handle(206), out objectId))
                        using (Polyline2d polyline2d = (Polyline2d)tr.GetObject(objectId, OpenMode.ForRead))
                        {
                            WriteLine("  Start {0}", polyline2d);
                            try
                            {

                                WriteLine("GetFirstDerivative(1) {0}", polyline2d.GetFirstDerivative(1.0));
                                WriteLine("GetFirstDerivative(1.1) {0}", polyline2d.GetFirstDerivative(1.1));

                                WriteLine("GetFirstDerivative(2) {0}", polyline2d.GetFirstDerivative(2.0));
                                WriteLine("GetFirstDerivative(2.1) {0}", polyline2d.GetFirstDerivative(2.1));

                                WriteLine("GetFirstDerivative(3) {0}", polyline2d.GetFirstDerivative(3.0));
                            }
                            catch (System.Exception e)
                            {
                                Assert(e.Message == "eInvalidInput");
                            }


                        }
                }
            }
            // Marks in the output where the results for the second drawing begin.
            WriteLine("    /////////////////////////////////////////");
            using (Database testDb = CreateDatabase(false, true))
            {
                // The second drawing reuses the expected points for handles 98 to 118. Handles 123
                // and 160 go through CheckPolyline3d, which asserts only their first point: (11.5,
                // 12) and (22, 12.5).
                string filePath = GetFileForRead(@"Pl_PointAtParam.dwg", "*.dwg");
                testDb.ReadDwgFile(filePath, System.IO.FileShare.Read, false, "");
                CheckPolyline2d(testDb, new Handle(98), new Point3d(2, 32, 0), new Point3d(3, 38, 0), new Point3d(3.5, 39, 0), new Point3d(6, 44, 0), new Point3d(2, 32, 0), true);
                CheckPolyline2d(testDb, new Handle(103), new Point3d(12, 32, 0), new Point3d(13, 38, 0), new Point3d(13.5, 39, 0), new Point3d(16, 44, 0), new Point3d(12, 32, 0), true);
                CheckPolyline2d(testDb, new Handle(108), new Point3d(22, 32, 0), new Point3d(23, 38, 0), new Point3d(23.5, 39, 0), new Point3d(26, 44, 0), new Point3d(22, 32, 0), true);
                CheckPolyline2d(testDb, new Handle(113), new Point3d(32, 32, 0), new Point3d(33, 38, 0), new Point3d(33.5, 39, 0), new Point3d(36, 44, 0), new Point3d(32, 32, 0), true);

                //quadratic
                CheckPolyline2d(testDb, new Handle(118), new Point3d(1, 12, 0), new Point3d(2, 12, 0), new Point3d(2.5, 13.5, 0), new Point3d(5, 12, 0), new Point3d(1, 12, 0), false);

                //polyline3d cubic
                CheckPolyline3d(testDb, new Handle(123), new Point3d(11.5, 12, 0));

                //polyline3d uniform_cubic
                CheckPolyline3d(testDb, new Handle(160), new Point3d(22, 12.5, 0));

            }

        }


        /// <summary>
        /// Opens the polyline at the handle for write, as Polyline2d or Polyline3d depending on the
        /// flag, and calls Straighten. A missing handle still commits an empty transaction. An
        /// exception skips the commit and must carry eInvalidInput.
        /// </summary>
        void PolylineStraighten(Database database, Handle hdl, bool bIsPolyline2d)
        {
            ObjectId objectId;

            try
            {
                using (Transaction tr = database.TransactionManager.StartTransaction())
                {
                    if (database.TryGetObjectId(hdl, out objectId))
                    {
                        if (bIsPolyline2d)
                        {
                            using (Polyline2d polyline = (Polyline2d)tr.GetObject(objectId, OpenMode.ForWrite))
                            {
                                polyline.Straighten();
                            }
                        }
                        else
                        {
                            using (Polyline3d polyline = (Polyline3d)tr.GetObject(objectId, OpenMode.ForWrite))
                            {
                                polyline.Straighten();
                            }
                        }
                    }
                    // Without this commit, disposing the transaction would roll back the
                    // Straighten change.
                    tr.Commit();
                }
            }
            catch (System.Exception e)
            {
                Assert(e.Message == "eInvalidInput");
            }
        }

    }
}
