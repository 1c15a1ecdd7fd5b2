/*
 * Regression tests for Teigha helix and polyline entities. The helix test builds three helices in
 * the current space within one transaction. It asserts how the stored start point reacts to
 * changes of axis point, axis vector and base radius, then commits and saves the database. The
 * polyline checks look up an entity by handle and open it read-only. They compare
 * GetPointAtParameter results with expected vertices and print derivatives and further parameter
 * values, accepting only an "eInvalidInput" exception as a failure mode. The template test runs
 * these checks on fixed handles in two DWG files, and PolylineStraighten opens a polyline for
 * write, straightens it and commits.
 */
using System;
using InteropServices = System.Runtime.InteropServices;
using Reflection = System.Reflection;
using Diag = System.Diagnostics;

using Teigha.Runtime;

using Teigha.DatabaseServices;
using Teigha.Geometry;
#region namespace Teigha.BoundaryRepresentation
using Teigha.BoundaryRepresentation;
#endregion namespace Teigha.BoundaryRepresentation
namespace TD_MgdTest
{
  partial class TestRegression : TestCore
  {
    /// <summary>
    /// Each helix is appended to the current space and registered with the transaction before its
    /// properties are set, so every setter acts on a database-resident object. The asserts record
    /// how StartPoint is re-derived from the axis point, axis vector and base radius.
    /// </summary>
    private void HelixTest_BaseRadius_10769_Test()
    {
      Database m_db = CreateDatabase(true, true);
      using (Transaction t = m_db.TransactionManager.StartTransaction())
      {
        // The current space is opened for write because three entities are appended to it. The
        // using block disposes the record before the transaction commits.
        using (BlockTableRecord btr = (BlockTableRecord)m_db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
        {
          Helix helix1 = new Helix();

          btr.AppendEntity(helix1);
          t.AddNewlyCreatedDBObject(helix1, true);

          helix1.AxisVector = Vector3d.YAxis;
          helix1.Constrain = ConstrainType.Height;
          helix1.Height = 4.0;
          // The start point (-20,20,0) lies at offset (0,10,0) from the axis point, which is
          // parallel to the Y axis. Its radial distance is therefore zero, and the asserts below
          // expect StartPoint to read back as the axis point (-20,10,0).
          helix1.SetAxisPoint(new Point3d(-20, 10.0, 0.0), true);
          helix1.StartPoint = new Point3d(-20, 20.0, 0.0);
          Point3d startPoint = helix1.StartPoint;
          Assert(startPoint.X == -20.0);
          Assert(startPoint.Y == 10.0);
          Assert(helix1.StartPoint == helix1.GetAxisPoint());
          // Radii, turns and twist are set only after the axis and start point, and CreateHelix
          // then builds the curve from all of these properties.
          helix1.TopRadius = 4.0;
          helix1.BaseRadius = 4.0;
          helix1.Turns = 3.0;
          helix1.Twist = false;
          helix1.CreateHelix();

          // another helix
          Helix helix2 = new Helix();

          btr.AppendEntity(helix2);
          t.AddNewlyCreatedDBObject(helix2, true);

          // Here StartPoint is assigned before any AxisVector is set. The asserts expect X and Y
          // to be kept as (-20,20) but Z to read back as 0, not the 1.0 that was passed.
          helix2.Constrain = ConstrainType.Height;
          helix2.Height = 4.0;
          helix2.SetAxisPoint(new Point3d(-20, 10.0, 0.0), true);
          helix2.StartPoint = new Point3d(-20, 20.0, 1.0);
          Point3d pt21 = helix2.StartPoint;
          Assert(pt21.X == -20.0);
          Assert(pt21.Y == 20.0);
          Assert(pt21.Z == 0.0);

          // Setting the axis to Y afterwards re-derives the start point. Offset (0,10,0) from the
          // axis point is again purely axial, so the expected result is the axis point (-20,10,0),
          // as with the first helix.
          helix2.AxisVector = Vector3d.YAxis;
          Point3d sp22 = helix2.StartPoint;
          Assert(sp22.X == -20.0);
          Assert(sp22.Y == 10.0);
          Assert(sp22.Z == 0.0);
          // The axis vector is stored normalized. (10,10,10) becomes (1,1,1)/√3, about
          // (0.577,0.577,0.577), which is why the local copy is normalized before the comparison.
          Vector3d vAxisVector = new Vector3d(10, 10, 10);
          helix2.AxisVector = vAxisVector;
          vAxisVector = vAxisVector.GetNormal();
          Vector3d av23 = helix2.AxisVector;
          Assert(vAxisVector == av23);

          // With the start point set exactly on the axis point, the assert expects it to be stored
          // unchanged.
          Point3d vAxisPoint = new Point3d(10, 11, 15);
          helix2.SetAxisPoint(vAxisPoint, false);
          Point3d tp = helix2.GetAxisPoint();
          helix2.StartPoint = vAxisPoint;
          Assert(vAxisPoint == helix2.StartPoint);
          // Changing the base radius is expected to leave the Z of this start point at 15.
          helix2.BaseRadius = 3.0;
          Point3d endPoint = helix2.StartPoint;
          Assert(15.0 == endPoint.Z);
          // test StartPoint
          Helix helix3 = new Helix();

          btr.AppendEntity(helix3);
          t.AddNewlyCreatedDBObject(helix3, true);

          // Axis Y through (-20,0,20) with start (-20,0,10) gives offset (0,0,-10), which is
          // perpendicular to the axis, so the radius is 10.
          helix3.Constrain = ConstrainType.Height;
          helix3.Height = 4.0;
          helix3.AxisVector = Vector3d.YAxis;

          helix3.SetAxisPoint(new Point3d(-20, 0.0, 20.0), true);

          helix3.StartPoint = new Point3d(-20, 0.0, 10.0);
          // The new base radius of 4 moves the start point along the same radial direction to
          // distance 4 from the axis: Z = 20 − 4 = 16, with X and Y unchanged, as asserted below.
          helix3.BaseRadius = 4.0;
          Point3d bsOr = helix3.StartPoint;
          Assert(bsOr.X == -20.0);
          Assert(bsOr.Y == 0.0);
          Assert(bsOr.Z == 16.0);
        };
        // Commit keeps the three helices in the database before it is saved.
        t.Commit();
      };
      // The format string has no placeholder, so the name passed to SaveAs is exactly
      // "HelixTest_".
      SaveAs(m_db, String.Format("HelixTest_", 0));
    }
    /// <summary>
    /// pt0..pt4 are the expected points at parameters 0, 1, 1.5, 3 and 4. Only X and Y are
    /// compared, and with exact equality. The flag decides whether the entity is cast to Polyline2d
    /// or Polyline3d, and a cast of the wrong kind raises an exception whose message fails the
    /// outer assert.
    /// </summary>
    private void CheckPolyline2d(Database database, Handle hdl, Point3d pt0, Point3d pt1, Point3d pt2, Point3d pt3, Point3d pt4, bool bIsPolyline2d)
    {
      try
      {
        using (Transaction t = database.TransactionManager.StartTransaction())
        {
          ObjectId entId = ObjectId.Null;
          // If the handle is not found, the method returns without any assert.
          if (database.TryGetObjectId(hdl, out entId))
          {
            if (bIsPolyline2d)
            {
              using (Polyline2d poly2d = (Polyline2d)t.GetObject(entId, OpenMode.ForRead))
              {
                WriteLine("  Start {0}", poly2d);
                // Derivatives are only printed. The first call that throws skips the remaining
                // ones, and only "eInvalidInput" is accepted as its message.
                try
                {
                  WriteLine("GetFirstDerivative(3) {0}", poly2d.GetFirstDerivative(3.0));
                  WriteLine("GetFirstDerivative(3.1) {0}", poly2d.GetFirstDerivative(3.1));
                  WriteLine("GetFirstDerivative(4) {0}", poly2d.GetFirstDerivative(4.0));
                  WriteLine("GetFirstDerivative(4.1) {0}", poly2d.GetFirstDerivative(4.1));
                  WriteLine("GetFirstDerivative(5) {0}", poly2d.GetFirstDerivative(5.0));
                }
                catch (System.Exception e)
                {
                  Assert(e.Message == "eInvalidInput");
                }
                WriteLine("  Start test GetPointAtParameter {0}", poly2d.PolyType);
                Point3d testPt0 = poly2d.GetPointAtParameter(0.0);
                Assert(pt0.X == testPt0.X);
                Assert(pt0.Y == testPt0.Y);
                WriteLine("{0}", testPt0);
                Point3d testPt1 = poly2d.GetPointAtParameter(1.0);
                Assert(pt1.X == testPt1.X);
                Assert(pt1.Y == testPt1.Y);
                WriteLine("{0}", testPt1);
                Point3d testPt15 = poly2d.GetPointAtParameter(1.5);
                Assert(pt2.X == testPt15.X);
                Assert(pt2.Y == testPt15.Y);
                WriteLine("{0}", testPt15);
                Point3d testPt3 = poly2d.GetPointAtParameter(3.0);
                Assert(pt3.X == testPt3.X);
                Assert(pt3.Y == testPt3.Y);
                WriteLine("{0}", testPt3);
                Point3d testPt4 = poly2d.GetPointAtParameter(4.0);
                Assert(pt4.X == testPt4.X);
                Assert(pt4.Y == testPt4.Y);
                WriteLine("{0}", testPt4);
                // Values past parameter 4 are printed but not asserted. If one of them throws,
                // control jumps to the outer catch, which skips the remaining lines and again
                // accepts only "eInvalidInput".
                WriteLine("testPt3.6 {0}", poly2d.GetPointAtParameter(3.6));
                WriteLine("testPt4.9 {0}", poly2d.GetPointAtParameter(4.9));
                WriteLine("testPt5 {0}", poly2d.GetPointAtParameter(5.0));
                WriteLine("testPt5.2 {0}", poly2d.GetPointAtParameter(5.2));
                WriteLine("  End test GetPointAtParameter");
              }
            }
            else
            {
              // The 3d branch runs the same asserts but probes further parameters, up to 17, for
              // printing.
              using (Polyline3d poly3d = (Polyline3d)t.GetObject(entId, OpenMode.ForRead))
              {
                WriteLine("  Start {0}", poly3d);
                try
                {
                  WriteLine("GetFirstDerivative(3) {0}", poly3d.GetFirstDerivative(3.0));
                  WriteLine("GetFirstDerivative(3.1) {0}", poly3d.GetFirstDerivative(3.1));
                  WriteLine("GetFirstDerivative(4) {0}", poly3d.GetFirstDerivative(4.0));
                  WriteLine("GetFirstDerivative(4.1) {0}", poly3d.GetFirstDerivative(4.1));
                  WriteLine("GetFirstDerivative(5) {0}", poly3d.GetFirstDerivative(5.0));
                }
                catch (System.Exception e)
                {
                  Assert(e.Message == "eInvalidInput");
                }
                WriteLine("  Start test GetPointAtParameter {0}", poly3d.PolyType);
                Point3d testPt0 = poly3d.GetPointAtParameter(0.0);
                Assert(pt0.X == testPt0.X);
                Assert(pt0.Y == testPt0.Y);
                WriteLine("{0}", testPt0);
                Point3d testPt1 = poly3d.GetPointAtParameter(1.0);
                Assert(pt1.X == testPt1.X);
                Assert(pt1.Y == testPt1.Y);
                WriteLine("{0}", testPt1);
                Point3d testPt15 = poly3d.GetPointAtParameter(1.5);
                Assert(pt2.X == testPt15.X);
                Assert(pt2.Y == testPt15.Y);
                WriteLine("{0}", testPt15);
                Point3d testPt3 = poly3d.GetPointAtParameter(3.0);
                Assert(pt3.X == testPt3.X);
                Assert(pt3.Y == testPt3.Y);
                WriteLine("{0}", testPt3);
                Point3d testPt4 = poly3d.GetPointAtParameter(4.0);
                Assert(pt4.X == testPt4.X);
                Assert(pt4.Y == testPt4.Y);
                WriteLine("{0}", testPt4);
                WriteLine("testPt3.6 {0}", poly3d.GetPointAtParameter(3.6));
                WriteLine("testPt4.9 {0}", poly3d.GetPointAtParameter(4.9));
                WriteLine("testPt5.2 {0}", poly3d.GetPointAtParameter(5.2));
                // Parameters this large are printed only. Whether each of them returns a point or
                // throws is left to the outer catch.
                WriteLine("testPt8 {0}", poly3d.GetPointAtParameter(8.0));
                WriteLine("testPt8.2 {0}", poly3d.GetPointAtParameter(8.2));
                WriteLine("testPt15 {0}", poly3d.GetPointAtParameter(15.0));
                WriteLine("testPt16 {0}", poly3d.GetPointAtParameter(16.0));
                WriteLine("testPt17 {0}", poly3d.GetPointAtParameter(17.0));
                WriteLine("  End test GetPointAtParameter");
              }
            }
          }
        };
      }
      catch (System.Exception e)
      {
        Assert(e.Message == "eInvalidInput");
      }
    }

    /// <summary>
    /// Only the point at parameter 0 is asserted here, and only its X and Y. Every other parameter,
    /// from 1 to 17, is printed so the output can be compared between runs.
    /// </summary>
    private void CheckPolyline3d(Database database, Handle hdl, Point3d pt0)
    {
      try
      {
        using (Transaction t = database.TransactionManager.StartTransaction())
        {
          ObjectId entId = ObjectId.Null;
          if (database.TryGetObjectId(hdl, out entId))
          {
            {
              using (Polyline3d poly3d = (Polyline3d)t.GetObject(entId, OpenMode.ForRead))
              {
                WriteLine("  Start {0}", poly3d);
                try
                {
                  WriteLine("GetFirstDerivative(3) {0}", poly3d.GetFirstDerivative(3.0));
                  WriteLine("GetFirstDerivative(3.1) {0}", poly3d.GetFirstDerivative(3.1));
                  WriteLine("GetFirstDerivative(4) {0}", poly3d.GetFirstDerivative(4.0));
                  WriteLine("GetFirstDerivative(4.1) {0}", poly3d.GetFirstDerivative(4.1));
                  WriteLine("GetFirstDerivative(5) {0}", poly3d.GetFirstDerivative(5.0));
                }
                catch (System.Exception e)
                {
                  Assert(e.Message == "eInvalidInput");
                }
                WriteLine("  Start test GetPointAtParameter {0}", poly3d.PolyType);
                Point3d testPt0 = poly3d.GetPointAtParameter(0.0);
                Assert(pt0.X == testPt0.X);
                Assert(pt0.Y == testPt0.Y);
                WriteLine("{0}", testPt0);
                WriteLine("testPt1 {0}", poly3d.GetPointAtParameter(1.0));
                WriteLine("testPt1.5 {0}", poly3d.GetPointAtParameter(1.5));
                WriteLine("testPt3 {0}", poly3d.GetPointAtParameter(3.0));
                WriteLine("testPt3.6 {0}", poly3d.GetPointAtParameter(3.6));
                WriteLine("testPt4 {0}", poly3d.GetPointAtParameter(4.0));
                WriteLine("testPt4.9 {0}", poly3d.GetPointAtParameter(4.9));
                WriteLine("testPt5.2 {0}", poly3d.GetPointAtParameter(5.2));
                WriteLine("testPt8 {0}", poly3d.GetPointAtParameter(8.0));
                WriteLine("testPt8.2 {0}", poly3d.GetPointAtParameter(8.2));
                WriteLine("testPt15 {0}", poly3d.GetPointAtParameter(15.0));
                WriteLine("testPt16 {0}", poly3d.GetPointAtParameter(16.0));
                WriteLine("testPt17 {0}", poly3d.GetPointAtParameter(17.0));
                WriteLine("  End test GetPointAtParameter");
              }
            }
          }
        };
      }
      catch (System.Exception e)
      {
        Assert(e.Message == "eInvalidInput");
      }
    }
    /// <summary>
    /// Each block opens its own database from a DWG file and disposes it at the end of its using
    /// block. The checks run against fixed handles in that file.
    /// </summary>
    private void DbPolyLineTemplates_10787_Test(string fileForRead)
    {
      {
        using (Database database1 = CreateDatabase(false, true))
        {
          string f11 = GetFileForRead("DbPolyLineTemplates.dwg", "*.dwg");
          // The file is opened with share-for-read mode.
          database1.ReadDwgFile(f11, FileOpenMode.OpenTryForReadShare, false, "");
          // For handle 0x62, pt4 equals pt0 (2,32), so the check expects parameter 4 to return to
          // the first vertex. The next three handles repeat the pattern shifted by 10 in X.
          CheckPolyline2d(database1, new Handle(0x62), new Point3d(2, 32, 0), new Point3d(3, 38, 0), new Point3d(3.5, 39, 0), new Point3d(6, 44, 0), new Point3d(2, 32, 0), true);
          CheckPolyline2d(database1, new Handle(0x67), new Point3d(12, 32, 0), new Point3d(13, 38, 0), new Point3d(13.5, 39, 0), new Point3d(16, 44, 0), new Point3d(12, 32, 0), true);
          CheckPolyline2d(database1, new Handle(0x6C), new Point3d(22, 32, 0), new Point3d(23, 38, 0), new Point3d(23.5, 39, 0), new Point3d(26, 44, 0), new Point3d(22, 32, 0), true);
          CheckPolyline2d(database1, new Handle(0x71), new Point3d(32, 32, 0), new Point3d(33, 38, 0), new Point3d(33.5, 39, 0), new Point3d(36, 44, 0), new Point3d(32, 32, 0), true);
          // The flag is false, so this entity is opened as a Polyline3d even though the checker is
          // named for 2d polylines.
          CheckPolyline2d(database1, new Handle(0x76), new Point3d(1, 12, 0), new Point3d(2, 12, 0), new Point3d(2.5, 13.5, 0), new Point3d(5, 12, 0), new Point3d(1, 12, 0), false);
          // The expected coordinates are exact binary fractions, for example 11.2421875 = 11 +
          // 31/128 and 12.0234375 = 12 + 3/128. This lets the exact double comparisons in the
          // checker succeed.
          CheckPolyline2d(database1, new Handle(0x7B), new Point3d(11, 12, 0),
                           new Point3d(11.2421875, 12.0234375, 0),
                           new Point3d(11.35546875, 12.05859375, 0),
                           new Point3d(11.6796875, 12.2109375, 0),
                           new Point3d(11.875, 12.375, 0), false);
          CheckPolyline2d(database1, new Handle(0x91), new Point3d(21, 12, 0),
                           new Point3d(21.376953125, 12.123046875, 0),
                           new Point3d(21.5712890625, 12.2724609375, 0),
                           new Point3d(22.177734375, 12.791015625, 0),
                           new Point3d(22.625, 13.125, 0), false);
          // Handle 0xCE is probed separately, and only its derivatives at parameters 1 to 3 are
          // printed. A missing handle skips the block silently.
          using (Transaction t = database1.TransactionManager.StartTransaction())
          {
            ObjectId entId = ObjectId.Null;
            if (database1.TryGetObjectId(new Handle(0xCE), out entId))
            {
              using (Polyline2d polyline = (Polyline2d)t.GetObject(entId, OpenMode.ForRead))
              {
                WriteLine("  Start {0}", polyline);
                try
                {
                  WriteLine("GetFirstDerivative(1) {0}", polyline.GetFirstDerivative(1.0));
                  WriteLine("GetFirstDerivative(1.1) {0}", polyline.GetFirstDerivative(1.1));
                  WriteLine("GetFirstDerivative(2) {0}", polyline.GetFirstDerivative(2.0));
                  WriteLine("GetFirstDerivative(2.1) {0}", polyline.GetFirstDerivative(2.1));
                  WriteLine("GetFirstDerivative(3) {0}", polyline.GetFirstDerivative(3.0));

                }
                catch (System.Exception e)
                {
                  Assert(e.Message == "eInvalidInput");
                }
              }
            }
          };
        }
      }
      // The separator divides the output of the two files.
      WriteLine("    /////////////////////////////////////////");
      {
        using (Database database = CreateDatabase(false, true))
        {
          // The second file repeats the expectations for handles 0x62 to 0x76. Handles 0x7B and
          // 0xA0 are checked only at parameter 0 through CheckPolyline3d.
          string f1 = GetFileForRead("Pl_PointAtParam.dwg", "*.dwg");
          database.ReadDwgFile(f1, FileOpenMode.OpenTryForReadShare, false, "");
          CheckPolyline2d(database, new Handle(0x62), new Point3d(2, 32, 0), new Point3d(3, 38, 0),
                           new Point3d(3.5, 39, 0), new Point3d(6, 44, 0), new Point3d(2, 32, 0), true);
          CheckPolyline2d(database, new Handle(0x67), new Point3d(12, 32, 0), new Point3d(13, 38, 0),
                           new Point3d(13.5, 39, 0), new Point3d(16, 44, 0), new Point3d(12, 32, 0), true);
          CheckPolyline2d(database, new Handle(0x6C), new Point3d(22, 32, 0), new Point3d(23, 38, 0),
                           new Point3d(23.5, 39, 0), new Point3d(26, 44, 0), new Point3d(22, 32, 0), true);
          CheckPolyline2d(database, new Handle(0x71), new Point3d(32, 32, 0), new Point3d(33, 38, 0),
                           new Point3d(33.5, 39, 0), new Point3d(36, 44, 0), new Point3d(32, 32, 0), true);
          CheckPolyline2d(database, new Handle(0x76), new Point3d(1, 12, 0), new Point3d(2, 12, 0),
                           new Point3d(2.5, 13.5, 0), new Point3d(5, 12, 0), new Point3d(1, 12, 0), false);
          CheckPolyline3d(database, new Handle(0x7B), new Point3d(11.5, 12, 0));
          CheckPolyline3d(database, new Handle(0xA0), new Point3d(22, 12.5, 0));
        }
      }
    }

    /// <summary>
    /// Write access is needed because Straighten modifies the polyline. The flag chooses the cast
    /// in the same way as in CheckPolyline2d.
    /// </summary>
    private void PolylineStraighten(Database database, Handle hdl, bool bIsPolyline2d)
    {
      try
      {
        using (Transaction t = database.TransactionManager.StartTransaction())
        {
          ObjectId entId = ObjectId.Null;
          if (database.TryGetObjectId(hdl, out entId))
          {
            if (bIsPolyline2d)
            {
              using (Polyline2d poly2d = (Polyline2d)t.GetObject(entId, OpenMode.ForWrite))
              {
                poly2d.Straighten();
              }
            }
            else
            {
              using (Polyline3d poly3d = (Polyline3d)t.GetObject(entId, OpenMode.ForWrite))
              {
                poly3d.Straighten();
              }
            }
          }
          // Commit is reached even when the handle is not found, in which case it commits nothing.
          // If an exception is thrown before this point, the transaction is disposed without
          // commit and the change is discarded.
          t.Commit();
        }
      }
      catch (System.Exception e)
      {
        // As in the checks, any exception message other than "eInvalidInput" fails the assert.
        Assert(e.Message == "eInvalidInput");
      }
    }
  }
}
