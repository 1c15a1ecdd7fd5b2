/*
 * Regression checks for Teigha 2d and 3d polyline geometry: Straighten(),
 * GetFirstDerivative(double) and GetParameterAtPoint(Point3d). Each check reads a template drawing
 * into a fresh database, finds polylines by fixed handle, and calls the geometry method on them
 * inside a transaction. Results are printed through WriteLine. Assertions hold expected lengths,
 * or the exception message each bad input must raise, usually "eInvalidInput". The per-entity
 * helpers take the database and a handle so that one test method can run the same sequence over
 * many entities.
 */
using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace TD_MgdTest
{
  internal partial class TestRegression : TestCore
  {
    /// <summary>
    /// Runs the Straighten check twice, on two drawings. On each drawing it rebuilds a spline-fit
    /// copy of one 2d and one 3d polyline, straightens the copy and bounds the new length, then
    /// passes more handles to the shared PolylineStraighten helper. Last, it saves the database so
    /// the output can be compared.
    /// </summary>
    private void PolylineStraighten_10820_Test(string fileForRead)
    {
      #region Create objects in database
      // Test Polyline2d/Polyline3d Straighten() method
      using (Database db = TestRegression.CreateDatabase(false, true))
      {
        string sFile = GetFileForRead("DbPolyLineTemplates.dwg", "*.dwg");
        // The drawing must be read before any handle lookup, because the handles below are only
        // meaningful for this template.
        db.ReadDwgFile(sFile, FileOpenMode.OpenForReadAndAllShare, false, "");

        using (Transaction transaction = db.TransactionManager.StartTransaction())
        {
          ObjectId objId;
          // Handle(103) is the same handle as 0x67 used below, here written in decimal. If the
          // lookup fails, the whole block is skipped and the transaction is disposed without a
          // commit.
          if (db.TryGetObjectId(new Handle(103), out objId))
          {
            using (Polyline2d pLine = (Polyline2d)transaction.GetObject(objId, OpenMode.ForRead))
            {
              // The current space is opened for write because the rebuilt polyline is appended to
              // it.
              using (BlockTableRecord btr = (BlockTableRecord)transaction.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
              {
                Point3dCollection pts = new Point3dCollection();
                DoubleCollection dbls = new DoubleCollection();

                // Enumerating a Polyline2d yields its vertex ObjectIds. Each vertex contributes
                // its position and one bulge value, so the two collections always stay the same
                // length, as the constructor below requires.
                foreach (ObjectId id in pLine)
                {
                  using (Vertex2d ver = (Vertex2d)transaction.GetObject(id, OpenMode.ForRead))
                  {
                    pts.Add(ver.Position);
                    dbls.Add(1.0);
                  }
                }

                // The arguments are the fit type, the vertices, an elevation of 2.0, an open
                // polyline, start width 1.3 and end width 2.2, and a bulge of 1.0 per vertex.
                using (Polyline2d p2D = new Polyline2d(Poly2dType.CubicSplinePoly, pts, 2.0, false, 1.3, 2.2, dbls))
                {
                  // The length is captured while the polyline is still spline-fit, so it can be
                  // compared with the straightened length.
                  double iCounter = p2D.Length;
                  p2D.Straighten();
                  WriteLine(" Counter before Length {0}", iCounter);
                  WriteLine(" Counter after Length {0}", p2D.Length);
                  // Straightening must change the length. The new value must fall inside a window
                  // 0.00001 wide, between 12.79096 and 12.79097.
                  Assert(iCounter != p2D.Length);
                  Assert((p2D.Length > 12.790960) && (p2D.Length < 12.790970));

                  // The entity is appended and registered with the transaction before Commit.
                  // Otherwise the new polyline would not be written to the database.
                  btr.AppendEntity(p2D);
                  transaction.AddNewlyCreatedDBObject(p2D, true);

                  transaction.Commit();
                }
              }
            }
          }
        }

        // These handles go through the shared helper with the flag set to true. The second group
        // below passes false.
        PolylineStraighten(db, new Handle(0x62), true);
        PolylineStraighten(db, new Handle(0x67), true);
        PolylineStraighten(db, new Handle(0x6C), true);
        PolylineStraighten(db, new Handle(0x71), true);

        using (Transaction transaction = db.TransactionManager.StartTransaction())
        {
          ObjectId objId;
          if (db.TryGetObjectId(new Handle(0x91), out objId))
          {
            using (Polyline3d pLine = (Polyline3d)transaction.GetObject(objId, OpenMode.ForRead))
            {
              using (BlockTableRecord btr = (BlockTableRecord)transaction.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
              {
                Point3dCollection pts = new Point3dCollection();

                // Enumerating a Polyline3d yields PolylineVertex3d ids. Only their positions are
                // copied, since the 3d constructor takes no widths or bulges.
                foreach (ObjectId id in pLine)
                {
                  using (PolylineVertex3d p3D = (PolylineVertex3d)transaction.GetObject(id, OpenMode.ForRead))
                  {
                    pts.Add(p3D.Position);
                  }
                }

                // The 3d copy is quad-spline-fit and open. Its straightened length must fall
                // between 14.7078 and 14.7079.
                using (Polyline3d p2D = new Polyline3d(Poly3dType.QuadSplinePoly, pts, false))
                {
                  double iCounter = p2D.Length;
                  p2D.Straighten();
                  WriteLine(" Counter before Length {0}", iCounter);
                  WriteLine(" Counter after Length {0}", p2D.Length);
                  Assert(iCounter != p2D.Length);
                  Assert((p2D.Length > 14.707800) && (p2D.Length < 14.707900));

                  // A second Straighten call runs on the already straightened copy before it is
                  // stored. Its result is not checked.
                  p2D.Straighten();

                  btr.AppendEntity(p2D);
                  transaction.AddNewlyCreatedDBObject(p2D, true);

                  transaction.Commit();
                }
              }
            }
          }
        }

        PolylineStraighten(db, new Handle(0x76), false);
        PolylineStraighten(db, new Handle(0x7B), false);
        // 0x91 is the same source polyline whose copy was straightened above. Here the original
        // itself goes through the helper.
        PolylineStraighten(db, new Handle(0x91), false);

        // The database, with the appended copies, is saved under a name prefix for this test.
        SaveAs(db, string.Format("PolylineStraighten_10820_Test_"));
      }

      // The same sequence runs on a second drawing. The 2d source is handle 0x67 and the 3d source
      // is 0xA0.
      using (Database db = TestRegression.CreateDatabase(false, true))
      {
        string sFile = GetFileForRead("Pl_PointAtParam.dwg", "*.dwg");
        db.ReadDwgFile(sFile, FileOpenMode.OpenForReadAndAllShare, false, "");

        using (Transaction transaction = db.TransactionManager.StartTransaction())
        {
          ObjectId objId;
          if (db.TryGetObjectId(new Handle(0x67), out objId))
          {
            using (Polyline2d pLine = (Polyline2d)transaction.GetObject(objId, OpenMode.ForRead))
            {
              using (BlockTableRecord btr = (BlockTableRecord)transaction.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
              {
                Point3dCollection pts = new Point3dCollection();
                DoubleCollection dbls = new DoubleCollection();

                foreach (ObjectId id in pLine)
                {
                  using (Vertex2d ver = (Vertex2d)transaction.GetObject(id, OpenMode.ForRead))
                  {
                    pts.Add(ver.Position);
                    dbls.Add(1.0);
                  }
                }

                using (Polyline2d p2D = new Polyline2d(Poly2dType.CubicSplinePoly, pts, 2.0, false, 1.3, 2.2, dbls))
                {
                  double iCounter = p2D.Length;
                  p2D.Straighten();
                  WriteLine(" Counter before Length {0}", iCounter);
                  WriteLine(" Counter after Length {0}", p2D.Length);
                  Assert(iCounter != p2D.Length);
                  Assert((p2D.Length > 12.790960) && (p2D.Length < 12.790970));

                  // As with the 3d copy in the first drawing, this 2d copy is straightened a
                  // second time before it is appended.
                  p2D.Straighten();

                  btr.AppendEntity(p2D);
                  transaction.AddNewlyCreatedDBObject(p2D, true);

                  transaction.Commit();
                }
              }
            }
          }
        }

        PolylineStraighten(db, new Handle(0x62), true);
        PolylineStraighten(db, new Handle(0x67), true);
        PolylineStraighten(db, new Handle(0x6C), true);
        PolylineStraighten(db, new Handle(0x71), true);

        using (Transaction transaction = db.TransactionManager.StartTransaction())
        {
          ObjectId objId;
          if (db.TryGetObjectId(new Handle(0xA0), out objId))
          {
            using (Polyline3d pLine = (Polyline3d)transaction.GetObject(objId, OpenMode.ForRead))
            {
              using (BlockTableRecord btr = (BlockTableRecord)transaction.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
              {
                Point3dCollection pts = new Point3dCollection();

                foreach (ObjectId id in pLine)
                {
                  using (PolylineVertex3d p3D = (PolylineVertex3d)transaction.GetObject(id, OpenMode.ForRead))
                  {
                    pts.Add(p3D.Position);
                  }
                }

                using (Polyline3d p2D = new Polyline3d(Poly3dType.QuadSplinePoly, pts, false))
                {
                  double iCounter = p2D.Length;
                  p2D.Straighten();
                  WriteLine(" Counter before Length {0}", iCounter);
                  WriteLine(" Counter after Length {0}", p2D.Length);
                  Assert(iCounter != p2D.Length);
                  // On this drawing the expected 3d straightened length falls between 15.47348 and
                  // 15.47349.
                  Assert((p2D.Length > 15.473480) && (p2D.Length < 15.473490));

                  btr.AppendEntity(p2D);
                  transaction.AddNewlyCreatedDBObject(p2D, true);

                  transaction.Commit();
                }
              }
            }
          }
        }

        PolylineStraighten(db, new Handle(0x76), false);
        PolylineStraighten(db, new Handle(0x7B), false);
        PolylineStraighten(db, new Handle(0xA0), false);

        // A different prefix keeps this output apart from the first drawing's output.
        SaveAs(db, string.Format("PolylineStraighten_10820_Test2_"));
      }

      #endregion
    }

    /// <summary>
    /// 10833: Polyline3d/Polyline2d: GetFirstDerivative(double)
    /// </summary>
    void Polyline3D_GetFirstDerivative(Database database, Handle hdl, int iStart, int iLastIndex)
    {
      // The outer catch also takes any exception raised outside the two inner blocks, such as
      // during the lookup or the open, and requires its message to be eInvalidInput.
      try
      {
        using (Transaction transaction = database.TransactionManager.StartTransaction())
        {
          ObjectId objId;
          if (database.TryGetObjectId(hdl, out objId))
          {
            using (Polyline3d pl3d = (Polyline3d)transaction.GetObject(objId, OpenMode.ForRead))
            {
              WriteLine("  Start {0}", pl3d);
              // Negative parameters are expected to be rejected with eInvalidInput. The first call
              // that throws skips the rest of this block.
              try
              {
                WriteLine("GetFirstDerivative(-0.1) {0}", pl3d.GetFirstDerivative(-0.1));
                WriteLine("GetFirstDerivative(-0.9) {0}", pl3d.GetFirstDerivative(-0.9));
                WriteLine("GetFirstDerivative(-1) {0}", pl3d.GetFirstDerivative(-1.0));
              }
              catch (Exception ex)
              {
                Assert(ex.Message == "eInvalidInput");
              }
              try
              {
                // Parameter 0 is the start of the curve. The loop then walks whole parameters from
                // iStart, and also the point 0.1 past each one.
                WriteLine(" GetFirstDerivative(0) {0}", pl3d.GetFirstDerivative(0.0));
                for (int i = iStart; i < 50; ++i)
                {
                  WriteLine(" GetFirstDerivative({0}) {1}", i, pl3d.GetFirstDerivative(i));
                  // The walk must fail with eInvalidInput before i passes iLastIndex. For handle
                  // 0x62 (iStart 3, iLastIndex 4), i = 3 and 4 may succeed. If the call for 5 does
                  // not throw, this assertion fails.
                  Assert(i <= iLastIndex);
                  WriteLine("   GetFirstDerivative({0}) {1}", i + 0.1, pl3d.GetFirstDerivative(i + 0.1));
                }
              }
              catch (Exception ex)
              {
                Assert(ex.Message == "eInvalidInput");
              }

              WriteLine("  Finish");
            }
          }
        }
      }
      catch (Exception ex)
      {
        Assert(ex.Message == "eInvalidInput");
      }
    }
    /// <summary>
    /// Checks GetFirstDerivative on polylines that are empty and not in a database, then walks six
    /// 3d polylines from Polylines3d.dwg.
    /// </summary>
    private void Polyline3D_GetFirstDerivative_10833_Test(string fileForRead)
    {
      // Test 10833: Polyline3d/Polyline2d: GetFirstDerivative(double) method
      // null or empty db
      try
      {
        Polyline3d pl3d = new Polyline3d();
        // A Polyline3d with no vertices is expected to report eNullExtents.
        WriteLine("GetFirstDerivative(0) {0}", pl3d.GetFirstDerivative(0.0));
      }
      catch (Exception ex)
      {
        Assert(ex.Message == "eNullExtents");
      }
      try
      {
        Polyline2d pl2d = new Polyline2d();
        // An empty Polyline2d is expected to report eInvalidInput instead, so the two types differ
        // here.
        WriteLine("GetFirstDerivative(0) {0}", pl2d.GetFirstDerivative(0.0));
      }
      catch (Exception ex)
      {
        Assert(ex.Message == "eInvalidInput");
      }

      using (Database database = TestRegression.CreateDatabase(false, true))
      {
        string sFile = GetFileForRead("Polylines3d.dwg", "*.dwg");
        database.ReadDwgFile(sFile, FileOpenMode.OpenForReadAndAllShare, false, "");

        // Each pair gives the first whole parameter tested and the last one allowed to succeed.
        // For example, 0x67 starts at 30 and must throw before 33.
        Polyline3D_GetFirstDerivative(database, new Handle(0x62), 3, 4);
        Polyline3D_GetFirstDerivative(database, new Handle(0x67), 30, 32);
        Polyline3D_GetFirstDerivative(database, new Handle(0x8C), 30, 32);
        Polyline3D_GetFirstDerivative(database, new Handle(0xB1), 1, 3);
        Polyline3D_GetFirstDerivative(database, new Handle(0xB6), 14, 16);
        Polyline3D_GetFirstDerivative(database, new Handle(0xCC), 6, 8);
      }
    }

    /// <summary>
    /// 10842: Polyline3d/Polyline2d: GetParameterAtPoint(Point3d)
    /// </summary>
    void Polyline3D_GetParameterAtPoint(Database database, Handle hdl, Point3d testPoint, Point3d testPoint2, string testError)
    {
      using (Transaction transaction = database.TransactionManager.StartTransaction())
      {
        ObjectId objId;
        if (database.TryGetObjectId(hdl, out objId))
        {
          using (Polyline3d pl3d = (Polyline3d)transaction.GetObject(objId, OpenMode.ForRead))
          {
            WriteLine("  Start {0}", pl3d);

            // The start point must map back to parameter 0. The points after it are shifted along
            // X by 1e-11, 1e-10 and 1e-9.
            Point3d pt1 = pl3d.StartPoint;

            double dPar;
            try
            {
              dPar = pl3d.GetParameterAtPoint(pt1);
              WriteLine("GetParameterAtPoint({0}) {1}", pt1, dPar);
              Assert(0.0 == dPar);

              Point3d pt2 = new Point3d(pt1.X + 1E-11, pt1.Y, pt1.Z);
              dPar = pl3d.GetParameterAtPoint(pt2);
              WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);
              // Each shifted point that is accepted must give a non-zero parameter. The sequence
              // is expected to end in an eInvalidInput exception; the Assert(false) at the end
              // marks reaching it with no exception as a failure.
              Assert(0.0 != dPar);

              pt2 = new Point3d(pt1.X + 1E-10, pt1.Y, pt1.Z);
              dPar = pl3d.GetParameterAtPoint(pt2);
              WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);
              Assert(0.0 != dPar);

              pt2 = new Point3d(pt1.X + 1E-9, pt1.Y, pt1.Z);
              dPar = pl3d.GetParameterAtPoint(pt2);
              WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);
              Assert(0.0 != dPar);

              Assert(false);
            }
            catch (Exception ex)
            {
              Assert(ex.Message == "eInvalidInput");
            }

            try
            {
              // The same offsets are tried on the negative X side of the start point, with the
              // same expectation.
              Point3d pt2 = new Point3d(pt1.X - 1E-11, pt1.Y, pt1.Z);
              dPar = pl3d.GetParameterAtPoint(pt2);
              WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);
              Assert(0.0 != dPar);

              pt2 = new Point3d(pt1.X - 1E-10, pt1.Y, pt1.Z);
              dPar = pl3d.GetParameterAtPoint(pt2);
              WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);
              Assert(0.0 != dPar);

              pt2 = new Point3d(pt1.X - 1E-9, pt1.Y, pt1.Z);
              dPar = pl3d.GetParameterAtPoint(pt2);
              WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);
              Assert(0.0 != dPar);

              Assert(false);
            }
            catch (Exception ex)
            {
              Assert(ex.Message == "eInvalidInput");
            }

            WriteLine("  Second part");
            // Points at parameters 1 and 2 are only printed, as a reference for the test points
            // below.
            WriteLine("GetPointAtParameter(1) {0}", pl3d.GetPointAtParameter(1.0));
            WriteLine("GetPointAtParameter(2) {0}", pl3d.GetPointAtParameter(2.0));

            // The first caller-supplied point lies outside any try, so it must resolve without an
            // exception and give a non-zero parameter.
            dPar = pl3d.GetParameterAtPoint(testPoint);
            WriteLine("GetParameterAtPoint({0}) {1}", testPoint, dPar);
            Assert(0.0 != dPar);

            try
            {
              // The second point may either resolve to a non-zero parameter or throw. If it
              // throws, the message must equal the testError string passed by the caller.
              dPar = pl3d.GetParameterAtPoint(testPoint2);
              WriteLine("GetParameterAtPoint({0}) {1}", testPoint2, dPar);
              Assert(0.0 != dPar);
            }
            catch (Exception ex)
            {
              Assert(ex.Message == testError);
            }

            // On closed polylines, the point at EndParam and the point at EndParam − 0.1 are
            // mapped back to parameters. These results are only printed.
            if (pl3d.Closed)
            {
              WriteLine("  EndParam");
              Point3d pt2 = pl3d.GetPointAtParameter(pl3d.EndParam);
              WriteLine("GetPointAtParameter({0}) {1}", pl3d.EndParam, pt2);

              dPar = pl3d.GetParameterAtPoint(pt2);
              WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);

              pt2 = pl3d.GetPointAtParameter(pl3d.EndParam - 0.1);
              WriteLine("GetPointAtParameter({0}) {1}", pl3d.EndParam - 0.1, pt2);

              dPar = pl3d.GetParameterAtPoint(pt2);
              WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);
            }
            WriteLine("  Finish");
          }
        }
        // The transaction commits even when the handle was not found. The polyline was only opened
        // for read.
        transaction.Commit();
      }
    }
    /// <summary>
    /// Covers three cases: a polyline with no vertices, a polyline with one vertex, and six
    /// polylines read from Polylines3d.dwg.
    /// </summary>
    private void Polyline3D_GetParameterAtPoint_10842()
    {
      // null or empty db
      using (Polyline3d pl3d = new Polyline3d())
      {
        try
        {
          // With no vertices and no database, the call is expected to fail with eNullExtents.
          WriteLine("GetParameterAtPoint(0) {0}", pl3d.GetParameterAtPoint(Point3d.Origin));
        }
        catch (Exception ex)
        {
          Assert(ex.Message == "eNullExtents");
        }
      }

      // db with one vertex
      using (Database db = TestRegression.CreateDatabase(true, true))
      {
        // Opening the current space through ObjectId.GetObject relies on this transaction being
        // the top transaction.
        using (Transaction tr = db.TransactionManager.StartTransaction())
        using (BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
        {
          using (Polyline3d pl3d = new Polyline3d())
          {
            // The polyline is added to the database before the vertex is appended to it.
            btr.AppendEntity(pl3d);
            tr.AddNewlyCreatedDBObject(pl3d, true);
            PolylineVertex3d pLineVertex = new PolylineVertex3d(new Point3d(0.0, 0.0, 0.0));
            pl3d.AppendVertex(pLineVertex);
            try
            {
              // A single vertex at the origin is expected to raise eInvalidInput, even though the
              // query point lies on that vertex.
              WriteLine("GetParameterAtPoint(0) {0}", pl3d.GetParameterAtPoint(Point3d.Origin));
            }
            catch (Exception ex)
            {
              Assert(ex.Message == "eInvalidInput");
            }

            // The vertex is disposed explicitly here because it was not created in a using block.
            pLineVertex.Dispose();
          }
          tr.Commit();
        }
      }

      // Test 10842: Polyline3d/Polyline2d: GetParameterAtPoint(Point3d) method
      using (Database database = TestRegression.CreateDatabase(false, true))
      {
        string sFile = GetFileForRead("Polylines3d.dwg", "*.dwg");
        database.ReadDwgFile(sFile, FileOpenMode.OpenForReadAndAllShare, false, "");

        // Each call passes a handle, a point expected to resolve, a second point and that point's
        // expected error message. Only 0xCC expects eInvalidInput for its second point.
        Polyline3D_GetParameterAtPoint(database, new Handle(0x62/*98*/), new Point3d(3.0, 15.0, 7.0), new Point3d(4, 20, 1), "");
        Polyline3D_GetParameterAtPoint(database, new Handle(0x67/*103*/), new Point3d(12.2497398543184, 13.9037460978148, 4.29500520291363), new Point3d(12.4828303850156, 14.340790842872, 4.8735691987513), "");
        Polyline3D_GetParameterAtPoint(database, new Handle(0x8C/*140*/), new Point3d(23.0189151085898, 15.8607409396574, 4.79678985823459), new Point3d(23.1899958600472, 16.3892226958925, 4.58677117250176), "");
        Polyline3D_GetParameterAtPoint(database, new Handle(0xB1/*177*/), new Point3d(3.0, -5.0, 7.0), new Point3d(4, 0, 1), "");
        Polyline3D_GetParameterAtPoint(database, new Handle(0xB6/*182*/), new Point3d(11.4765625, -7.2578125, 1.59375), new Point3d(11.90625, -6.53125, 2.875), "");
        Polyline3D_GetParameterAtPoint(database, new Handle(0xCC/*204*/), new Point3d(21.705078125, -6.810546875, 2.0546875), new Point3d(22.328125, -5.609375, 3.1251), "eInvalidInput");
      }
    }

    /// <summary>
    /// 10847: Polyline2d: GetParameterAtPoint(Point3d) has issues with some tolerance levels
    /// </summary>
    private void Polyline2D_GetParameterAtPoint_Tol(Polyline2d pline, Point3d testPoint, bool bCheck)
    {
      // With bCheck set, the point must map to parameter 0, and the offset sequences must end in
      // eInvalidInput before reaching Assert(false). Without bCheck, results are only printed. Any
      // exception that is raised must still be eInvalidInput.
      double dPar;
      try
      {
        dPar = pline.GetParameterAtPoint(testPoint);
        WriteLine("GetParameterAtPoint({0}) {1}", testPoint, dPar);
        if (bCheck) Assert(0.0 == dPar);

        // The offsets grow from 1e-11 to 1e-9 along X, to show where the parameter lookup stops
        // accepting a nearby point.
        Point3d pt2 = new Point3d(testPoint.X + 1E-11, testPoint.Y, testPoint.Z);
        dPar = pline.GetParameterAtPoint(pt2);
        WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);
        pt2 = new Point3d(testPoint.X + 1E-10, testPoint.Y, testPoint.Z);
        dPar = pline.GetParameterAtPoint(pt2);
        WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);
        pt2 = new Point3d(testPoint.X + 1E-9, testPoint.Y, testPoint.Z);
        dPar = pline.GetParameterAtPoint(pt2);
        WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);
        if (bCheck) Assert(false);
      }
      catch (Exception ex)
      {
        Assert(ex.Message == "eInvalidInput");
      }

      try
      {
        // The same offsets are tried in the negative X direction.
        Point3d pt2 = new Point3d(testPoint.X - 1E-11, testPoint.Y, testPoint.Z);
        dPar = pline.GetParameterAtPoint(pt2);
        WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);
        pt2 = new Point3d(testPoint.X - 1E-10, testPoint.Y, testPoint.Z);
        dPar = pline.GetParameterAtPoint(pt2);
        WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);
        pt2 = new Point3d(testPoint.X - 1E-9, testPoint.Y, testPoint.Z);
        dPar = pline.GetParameterAtPoint(pt2);
        WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);
        if (bCheck) Assert(false);
      }
      catch (Exception ex)
      {
        Assert(ex.Message == "eInvalidInput");
      }
    }

    private void Polyline2D_GetParameterAtPoint(Database database, Handle hdl, Point3d testPoint, Point3d testPoint2)
    {
      using (Transaction transaction = database.TransactionManager.StartTransaction())
      {
        ObjectId objId;
        if (database.TryGetObjectId(hdl, out objId))
        {
          using (Polyline2d pline = (Polyline2d)transaction.GetObject(objId, OpenMode.ForRead))
          {
            WriteLine("  Start {0}", pline);

            // Only the start point is checked strictly, because its parameter is known to be 0.
            // The two test points run unchecked.
            Polyline2D_GetParameterAtPoint_Tol(pline, pline.StartPoint, true);

            WriteLine("-------------- Test point --------------");

            Polyline2D_GetParameterAtPoint_Tol(pline, testPoint, false);

            WriteLine("-------------- Test point 2 --------------");

            Polyline2D_GetParameterAtPoint_Tol(pline, testPoint2, false);

            WriteLine("  Second part /////////////////////////////////");
            try
            {
              // Each step converts a whole parameter and a parameter 0.2 past it into points and
              // back again, to show whether the round trip holds. The loop runs until a parameter
              // beyond the curve's end raises eInvalidInput, or until it reaches 49.
              for (int i = 1; i < 50; ++i)
              {
                double param = i;
                Point3d pt = pline.GetPointAtParameter(param);
                WriteLine("GetPointAtParameter({0}) {1}", param, pt);
                double dVal = pline.GetParameterAtPoint(pt);
                WriteLine("GetParameterAtPoint({0}) {1}", pt, dVal);

                param += 0.2;
                pt = pline.GetPointAtParameter(param);
                WriteLine("GetPointAtParameter({0}) {1}", param, pt);
                dVal = pline.GetParameterAtPoint(pt);
                WriteLine("GetParameterAtPoint({0}) {1}", pt, dVal);
              }
            }
            catch (Exception ex)
            {
              Assert(ex.Message == "eInvalidInput");
            }

            // The closed-polyline probes, including EndParam + 0.1, lie outside any try. An
            // exception from them leaves the method, so the transaction is not committed.
            if (pline.Closed)
            {
              WriteLine("---Closed---");
              WriteLine("  EndParam");
              Point3d pt2 = pline.GetPointAtParameter(pline.EndParam);
              WriteLine("GetPointAtParameter({0}) {1}", pline.EndParam, pt2);

              double dPar = pline.GetParameterAtPoint(pt2);
              WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);

              pt2 = pline.GetPointAtParameter(pline.EndParam + 0.1);
              WriteLine("GetPointAtParameter({0}) {1}", pline.EndParam + 0.1, pt2);

              dPar = pline.GetParameterAtPoint(pt2);
              WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);

              pt2 = pline.GetPointAtParameter(pline.EndParam - 0.1);
              WriteLine("GetPointAtParameter({0}) {1}", pline.EndParam - 0.1, pt2);

              dPar = pline.GetParameterAtPoint(pt2);
              WriteLine("GetParameterAtPoint({0}) {1}", pt2, dPar);
            }

            WriteLine("  Finish");
          }
        }
        transaction.Commit();
      }
    }
  }
}
