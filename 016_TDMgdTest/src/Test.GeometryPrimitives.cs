/*
 * Builds 2D polylines in a new drawing, saves it as DWG, then reopens the file and applies fitting
 * conversions to some of them before saving again. The two phases are coupled only through the
 * saved file, so the second phase runs only if the first wrote it. GeoTest is independent of any
 * database: it runs Teigha.Geometry primitives (lines, rays, arcs, surfaces, bounding blocks,
 * polyline and NURBS curves) through construction, transforms and queries. It checks hand-computed
 * results with Assert and dumps the rest with PrintAllProps.
 */
using System;
using System.IO;
using System.Linq;
using Teigha.BoundaryRepresentation;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.LayerManager;
using Teigha.Runtime;

namespace TD_MgdTest
{
  partial class Test : TestCore
  {
    /// <summary>
    /// Exercises Polyline2d from creation through save, reload and type conversion; the second
    /// phase depends on the file name written by the first.
    /// </summary>
    private void Polyline2dTest()
    {
      Database db = CreateDatabase(true, true);
      TransactionManager tm = db.TransactionManager;
      using (Transaction t = tm.StartTransaction())
      {
        using (BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
        {
          // One zero bulge per slot, so every segment of the polylines created below is straight.
          DoubleCollection Bulges = new DoubleCollection();
          for (int i = 0; i < 12; ++i)
            Bulges.Add(0);
          for (int i = 0; i < 9; ++i)
          {
            Point3dCollection pts = collectionForPolyline(i);
            // Only the first polyline (i == 0) is closed; the next Assert checks that the
            // constructor kept that flag.
            bool bCilosed = i == 0;
            // For i from 0 to 3 the loop index is cast directly to a Poly2dType value; from 4 on
            // every polyline falls back to SimplePoly.
            Polyline2d p2 = (i < 4 ? new Polyline2d((Poly2dType)i, pts, 0, bCilosed, 0, 0, Bulges) : new Polyline2d(Poly2dType.SimplePoly, pts, 0, bCilosed, 0, 0, Bulges));
            Assert(p2 != null);
            Assert(p2.Closed == bCilosed);
            TestCore.WriteLine("Polyline2d.Area = {0}", p2.Area);
            btr.AppendEntity(p2);
            tm.AddNewlyCreatedDBObject(p2, true);
            // The wrapper is disposed only after the entity has been appended to the block record
            // and registered with the transaction.
            p2.Dispose();
          }
          // _pts grows by one point before each of the three helper calls, so they receive 3, 4
          // and 5 points, matching their last argument.
          Point3dCollection _pts = new Point3dCollection(new[] { new Point3d(0, 0, 0), new Point3d(10, 10, 0), new Point3d(20, 0, 0) });
          createBlockPoly2d(btr, 120, _pts, 3);
          _pts.Add(new Point3d(30, 10, 0));
          createBlockPoly2d(btr, 150, _pts, 4);
          _pts.Add(new Point3d(40, 0, 0));
          createBlockPoly2d(btr, 190, _pts, 5);
          // Appended to the block record before any vertices are added, so the vertex calls act on
          // an entity that already belongs to the drawing.
          using (Polyline2d polyline = new Polyline2d())
          {
            btr.AppendEntity(polyline);
            tm.AddNewlyCreatedDBObject(polyline, true);
            Point3d pt = new Point3d(2.0, -3.0, 1.0);
            Vertex2d vtxAdd = new Vertex2d();
            Vertex2d vtxFirst = new Vertex2d(new Point3d(2, 2, 0), 2.0, 1.0, 3.0, 1.0);
            Vertex2d vtxSecond = new Vertex2d(new Point3d(3, 8, 0), 2.0, 1.0, 3.0, 1.0);
            Vertex2d vtxAdd2 = new Vertex2d(new Point3d(4, 10, 1), 2.0, 1.0, 3.0, 1.0);
            Vertex2d vAdd3 = new Vertex2d(new Point3d(6, 14, 2), 2.0, 1.0, 3.0, 1.0);
            // A default ObjectId is passed as the vertex to insert relative to.
            polyline.InsertVertexAt(new ObjectId(), vtxAdd);
            polyline.AppendVertex(vtxFirst);
            polyline.AppendVertex(vtxSecond);
            // Unlike AppendVertex, this adds vtxAdd2 without registering it with the transaction.
            polyline.NonDBAppendVertex(vtxAdd2);
            polyline.VertexPosition(vtxSecond);
            // vtxAdd has already been inserted, so these setters change a vertex the polyline now
            // holds.
            vtxAdd.Position = pt;
            vtxAdd.StartWidth = 0;
            vtxAdd.EndWidth = 1;
            pt = new Point3d(pt.X + 6, pt.Y + 1, pt.Z);
            polyline.Closed = false;
            TestCore.WriteLine("polyline.Closed = {0}", polyline.Closed);
            // The original normal is read before being replaced by the Y axis.
            Vector3d v = polyline.Normal;
            polyline.Normal = new Vector3d(0, 1, 0);
            polyline.Thickness = 2.0;
            polyline.DefaultEndWidth = 2.0;
            polyline.DefaultStartWidth = 2.0;
            polyline.Elevation = 2.0;
            TestCore.WriteLine("polyline.PolyType = {0}", polyline.PolyType.ToString());
            TestCore.WriteLine("polyline.Thickness = {0}", polyline.Thickness);
            TestCore.WriteLine("polyline.DefaultEndWidth = {0}", polyline.DefaultEndWidth);
            TestCore.WriteLine("polyline.DefaultStartWidth = {0}", polyline.DefaultStartWidth);
            TestCore.WriteLine("polyline.Elevation = {0}", polyline.Elevation);
            TestCore.WriteLine("polyline.VertexPosition = {0}", polyline.VertexPosition(vtxSecond).ToString());
            bool LinetypeGenerationOn = polyline.LinetypeGenerationOn;
            // Flips whatever linetype generation state the polyline had.
            polyline.LinetypeGenerationOn = !LinetypeGenerationOn;
            TestCore.WriteLine("Polyline2d.Area = {0}", polyline.Area);
            vtxAdd.Dispose();
            vtxFirst.Dispose();
            vtxSecond.Dispose();
            vtxAdd2.Dispose();
            vAdd3.Dispose();
          }
        }
        t.Commit();
      }
      // Saved in the AC1032 DWG format; the reload below reads this exact path.
      db.SaveAs(TestAux.OutputDirectory + "Polyline2d_test.dwg", DwgVersion.AC1032);
      db.Dispose();
      // The reload phase is skipped if the save did not produce the file.
      if (File.Exists(TestAux.OutputDirectory + "Polyline2d_test.dwg"))
      {
        Database db1 = CreateDatabase(false, false);
        // Reads into a database created by CreateDatabase(false, false), allowing shared
        // read/write on the file.
        db1.ReadDwgFile(TestAux.OutputDirectory + "Polyline2d_test.dwg", FileShare.ReadWrite, true, "");
        tm = db1.TransactionManager;
        using (Transaction t = tm.StartTransaction())
        {
          using (BlockTable blkTbl = (BlockTable)tm.GetObject(db1.BlockTableId, OpenMode.ForRead, false))
          {
            using (BlockTableRecord tblRecord = (BlockTableRecord)tm.GetObject(blkTbl[(string)BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
            {
              // Counts only Polyline2d entities; other entity types in model space do not advance
              // it.
              int i = 0;
              foreach (ObjectId id_ in tblRecord)
              {
                using (Entity ent = (Entity)tm.GetObject(id_, OpenMode.ForWrite))
                {
                  if (ent is Polyline2d)
                  {
                    // Post-increment: the first four polylines see values 0 to 3 and are skipped;
                    // the fifth sees 4, passes, and leaves i at 5, so cases 5 to 9 map to the
                    // fifth through ninth polylines.
                    if (i++ > 3)
                    {
                      Polyline2d polyline = (Polyline2d)ent;
                      switch (i)
                      {
                        case 5:
                          // Length and constant width are printed before SplineFit changes the
                          // fifth polyline's shape.
                          TestCore.WriteLine("polyline.Length = {0}", polyline.Length);
                          TestCore.WriteLine("polyline.ConstantWidth = {0}", polyline.ConstantWidth);
                          // Fits a quadratic spline with 2 segments between control vertices.
                          polyline.SplineFit(Poly2dType.QuadSplinePoly, 2);
                          break;
                        case 6:
                          polyline.ConvertToPolyType(Poly2dType.CubicSplinePoly);
                          break;
                        case 7:
                          polyline.SplineFit();
                          break;
                        case 8:
                          polyline.CurveFit();
                          break;
                        case 9:
                          polyline.Straighten();
                          break;
                      }
                      // When i is 9, after the ninth polyline is straightened, the loop stops and
                      // later polylines are left untouched.
                      if (i - 1 >= 8) break;
                    }
                  }
                }
              }
            }
          }
          t.Commit();
        }
        // Writes the modified drawing through the shared SaveAs helper under a prefix derived from
        // the intermediate file name.
        SaveAs(db1, string.Format("Polyline2d_test_"));
      }
      // The intermediate DWG is removed only when the test settings ask for it; the file from
      // SaveAs is kept.
      if (TestAux.isDeleteSaveFiles)
        File.Delete(TestAux.OutputDirectory + "Polyline2d_test.dwg");
    }
    /// <summary>
    /// Runs without a database; most expected points below are computed by hand from the
    /// transforms, so changing one step shifts every later assertion.
    /// </summary>
    private void GeoTest()
    {
      Line2d line2d1 = new Line2d();
      Line2d line2d2 = new Line2d(new Point2d(0, 10), new Point2d(10, 0));
      // line2d1 is y = x and line2d2 is x + y = 10; they cross at (5, 5).
      line2d1.Set(new Point2d(0, 0), new Point2d(10, 10));

      Line2d line2d3 = new Line2d();
      // A Vector2d second argument is a direction, not an end point, so this is the horizontal
      // line y = 10, the same line line2d3 gets from Set.
      Line2d line2d4 = new Line2d(new Point2d(0, 10), new Vector2d(10, 0));
      line2d3.Set(new Point2d(0, 10), new Vector2d(10, 0));

      Assert(line2d3.PointOnLine == line2d4.PointOnLine);
      Assert(line2d3.Direction == line2d4.Direction);
      Point2d[] p2d0 = line2d1.IntersectWith(line2d2);
      Point2d[] p2d1 = line2d1.IntersectWith(line2d2, Tolerance.Global);
      Assert(p2d0 != null);
      // The overloads with and without a tolerance must agree on the same single crossing point.
      Assert(p2d0[0] == p2d1[0]);

      Tolerance tolerance = new Tolerance(0.1, 0.1);
      Assert(tolerance.EqualPoint == 0.1);
      Assert(tolerance.EqualVector == 0.1);
      Assert(Tolerance.Global.EqualPoint != 0);
      Assert(Tolerance.Global.EqualVector != 0);

      TestCore.WriteLine("Line2d.Direction = {0}", line2d2.Direction.ToString());
      TestCore.WriteLine("Line2d.PointOnLine = {0}", line2d2.PointOnLine.ToString());

      Line2d p2d2 = line2d2.GetLine();
      // Perpendicular to x + y = 10 through (5, 5), i.e. the line y = x.
      Line2d line2d5 = line2d2.GetPerpendicularLine(new Point2d(5, 5));
      Assert(p2d2.IsParallelTo(line2d2));
      Assert(p2d2.IsParallelTo(line2d2, Tolerance.Global));
      Assert(p2d2.IsColinearTo(line2d2));
      Assert(p2d2.IsColinearTo(line2d2, Tolerance.Global));
      Assert(line2d2.IsPerpendicularTo(line2d5));
      Assert(line2d2.IsPerpendicularTo(line2d5, Tolerance.Global));
      // Cloned before the transforms below, so _line2d keeps its point (0, 0) while line2d1 moves.
      Line2d _line2d = (Line2d)line2d1.Clone();
      Assert(line2d1.IsOn(new Point2d(0, 0)));
      Assert(_line2d.IsOn(new Point2d(0, 0), Tolerance.Global));

      // Reflecting y = x across x + y = 10 maps the point (0, 0) to (10, 10) and the direction (1,
      // 1) to (-1, -1).
      line2d1.Mirror(line2d2);
      Assert(new Point2d(10, 10) == line2d1.PointOnLine);

      // A quarter turn about (5, 5): offset (5, 5) becomes (-5, 5), giving (0, 10); the direction
      // becomes (1, -1).
      line2d1.RotateBy(Math.PI / 2, new Point2d(5, 5));
      Assert(new Point2d(0, 10) == line2d1.PointOnLine);

      // Scaling by 2 about (5, 5): offset (-5, 5) becomes (-10, 10), giving (-5, 15).
      line2d1.ScaleBy(2, new Point2d(5, 5));
      Assert(new Point2d(-5, 15) == line2d1.PointOnLine);

      Matrix2d displacement = Matrix2d.Displacement(new Vector2d(1, 2));
      line2d1.TransformBy(displacement);
      // The displacement adds (1, 2), giving (-4, 17); the line is now x + y = 13, so (5, 5) no
      // longer lies on it.
      Assert(new Point2d(-4, 17) == line2d1.PointOnLine);

      _line2d.TranslateBy(new Vector2d(1, 2));
      Assert(new Point2d(1, 2) == _line2d.PointOnLine);

      _line2d.EvaluatePoint(2);
      _line2d.GetInterval();
      Assert(line2d1.IsClosed() == line2d1.IsClosed(Tolerance.Global));
      Assert(line2d1.IsOn(new Point2d(5, 5)) == line2d1.IsOn(new Point2d(5, 5), Tolerance.Global));

      double dPar1, dPar2;
      // Checks that the out-parameter overloads agree with and without an explicit tolerance.
      Assert(line2d1.IsOn(new Point2d(5, 5), out dPar1) == line2d1.IsOn(new Point2d(5, 5), out dPar2, Tolerance.Global));
      dPar1 = line2d1.GetParameterOf(new Point2d(5, 5));
      // The parameter of (5, 5), measured from the point (-4, 17), is expected to be non-zero.
      Assert(dPar1 != 0);
      Line2d _line2d1 = (Line2d)line2d1.GetReverseParameterCurve();
      Tolerance tol = new Tolerance(0.6, 0.5);
      Teigha.Geometry.Line3d __line3d1 = new Teigha.Geometry.Line3d(new Point3d(-10, 0, 0), new Point3d(10, 0, 0));
      Teigha.Geometry.Line3d __line3d2 = new Teigha.Geometry.Line3d(new Point3d(0, 10, 0), new Point3d(0, -10, 0));
      // The x axis and y axis lines cross at the origin, so a non-null result is expected.
      Point3d[] p = __line3d1.IntersectWith(__line3d2, tol);
      Assert(p != null);

      Point3d one1 = new Point3d(0, 0, 0);
      Vector3d dir1 = new Vector3d(0, 0, 0);

      Teigha.Geometry.Line3d __line3d4 = new Teigha.Geometry.Line3d(new Point3d(1, 1, 1), dir1);

      Teigha.Geometry.Line3d one = new Teigha.Geometry.Line3d(new Point3d(1, 1, 1), new Point3d(1, 1, 1));

      one.Set(new Point3d(2, 2, 2), new Point3d(2, 2, 2));

      __line3d4.Set(new Point3d(2, 2, 2), dir1);

      Teigha.Geometry.Line3d one50 = new Teigha.Geometry.Line3d(one1, dir1);

      __line3d4.Set(one1, dir1);

      // The last Set used one1 and dir1, replacing the (2, 2, 2) point, so these are the values
      // read back.
      Assert(__line3d4.PointOnLine == one1);
      Assert(__line3d4.Direction == dir1);
      LineSegment2d lineSegment2d = new LineSegment2d(new Point2d(0, 0), new Point2d(5, 10));
      PrintAllProps(lineSegment2d, true);

      // line2d2 meets the segment from (0, 0) to (5, 10) at t = 2/3, i.e. (10/3, 20/3), which lies
      // within the segment.
      p2d0 = line2d2.IntersectWith(lineSegment2d);
      Assert(p2d0 != null);
      foreach (Point2d point in p2d0)
      {
        PrintAllProps(point, true);
      }

      LineSegment3d lineseg3d1 = new LineSegment3d(new Point3d(0, 0, 0), new Point3d(0, 10, 0));
      Torus t3d1 = new Torus();
      Torus t3d2 = new Torus(5, 2, new Point3d(1, 1, 2), new Vector3d(0, 0, 4));
      // The four trailing numbers are angle bounds for the partial torus, in the constructor's
      // order.
      Torus t3d3 = new Torus(5, 2, new Point3d(1, 2, 1), new Vector3d(0, 0, 4), new Vector3d(2, 0, 0), 1, 3, 1, 3);
      PrintAllProps(t3d1, true);
      PrintAllProps(t3d2, true);
      PrintAllProps(t3d3, true);
      Point3d[] p3s = t3d2.IntersectWith(lineseg3d1);
      Assert(p3s != null);

      LineSegment3d lineseg3d2 = new LineSegment3d(new Point3d(1, 2, 1.5), new Point3d(3, 2, 1.5));
      Cone t3d4 = new Cone();
      Cone t3d5 = new Cone(0.2, 0.5, new Point3d(2, 2, 1), 1, new Vector3d(0, 0, 4));
      PrintAllProps(t3d4, true);
      PrintAllProps(t3d5, true);

      Cylinder t3d6 = new Cylinder();
      Cylinder t3d7 = new Cylinder(5, new Point3d(1, 2, 1), new Vector3d(0, 0, 4));
      LineSegment3d lineseg3d3 = new LineSegment3d(new Point3d(-5, 2, 1.5), new Point3d(7, 2, 1.5));
      // The segment y = 2, z = 1.5 passes through the axis x = 1, y = 2, and its x range -5..7
      // spans the radius-5 circle's crossings at x = -4 and x = 6.
      Point3d[] p3s1 = t3d7.IntersectWith(lineseg3d3);
      Assert(p3s1 != null);
      PrintAllProps(t3d6, true);
      PrintAllProps(t3d7, true);

      Sphere t3d8 = new Sphere();
      Sphere t3d9 = new Sphere(5, new Point3d(1, 1, 1));
      Sphere t3d10 = new Sphere(5, new Point3d(2, 2, 2), new Vector3d(2, 0, 0), new Vector3d(0, 0, 2), 1, 4, 1, 4);
      LineSegment3d lineseg3d4 = new LineSegment3d(new Point3d(-4, 1, 1), new Point3d(7, 1, 1));
      PrintAllProps(t3d8, true);
      PrintAllProps(t3d9, true);
      PrintAllProps(t3d10, true);

      Point3dCollection p3dc1 = new Point3dCollection();
      p3dc1.Add(new Point3d(0, 0, 0));
      p3dc1.Add(new Point3d(3, 0, 0));
      p3dc1.Add(new Point3d(6, 3, 0));
      p3dc1.Add(new Point3d(0, 7, 0));
      p3dc1.Add(new Point3d(4, 7, 0));
      p3dc1.Add(new Point3d(8, 10, 0));
      DoubleCollection d1 = new DoubleCollection();
      d1.Add(0.4);
      d1.Add(0.8);
      d1.Add(0.5);
      d1.Add(0.9);
      d1.Add(0.5);
      d1.Add(1);
      KnotCollection kc1 = new KnotCollection();
      KnotCollection kc2 = new KnotCollection();
      kc1.Add(1);
      kc1.Add(1);
      kc1.Add(1);
      kc1.Add(1);
      kc2.Add(1);
      kc2.Add(1);
      kc2.Add(1);
      kc2.Add(1);
      Ray2d ray2d1 = new Ray2d();
      Ray2d ray2d2 = new Ray2d(new Point2d(0, 0), new Point2d(0, 5));
      Ray2d ray2d3 = new Ray2d(new Point2d(0, 0), new Vector2d(5, 4));
      // Set replaces the default ray: start (3, 0), direction (5, 4).
      ray2d1.Set(new Point2d(3, 0), new Vector2d(5, 4));

      Line2d l2 = new Line2d(new Point2d(0, 1), new Point2d(7, 1));
      // The ray reaches y = 1 at t = 1/4, i.e. the point (4.25, 1).
      Point2d[] p2 = ray2d1.IntersectWith(l2);
      Assert(p2 != null);
      PrintAllProps(ray2d1, true);
      PrintAllProps(ray2d2, true);
      PrintAllProps(ray2d3, true);

      // The arc through these three points has centre (10, 1) and radius sqrt(26), which the
      // elliptical arc built from it inherits.
      CircularArc2d c1 = new CircularArc2d(new Point2d(5, 0), new Point2d(5, 2), new Point2d(15, 0));
      EllipticalArc2d el21 = new EllipticalArc2d();
      EllipticalArc2d el22 = new EllipticalArc2d(c1);
      // Centre (1, 1) with major axis along X and minor along Y, radii 3 and 1; el24 adds the
      // angle bounds 0.2 to 0.6.
      EllipticalArc2d el23 = new EllipticalArc2d(new Point2d(1, 1), new Vector2d(1, 0), new Vector2d(0, 1), 3, 1);
      EllipticalArc2d el24 = new EllipticalArc2d(new Point2d(1, 1), new Vector2d(1, 0), new Vector2d(0, 1), 3, 1, 0.2, 0.6);
      el24.IsInside(new Point2d(1, 1));
      Line2d l21 = new Line2d(new Point2d(0, 1), new Point2d(7, 1));
      PrintAllProps(el21, true);
      PrintAllProps(el22, true);
      PrintAllProps(el23, true);
      PrintAllProps(el24, true);
      // Base corner (5, 5, 5) with three edge vectors of length 10, so the box spans 5 to 15 on
      // every axis and contains (7, 7, 7).
      BoundBlock3d bb = new BoundBlock3d(new Point3d(5, 5, 5), new Vector3d(10, 0, 0), new Vector3d(0, 10, 0), new Vector3d(0, 0, 10));
      bb.Contains(new Point3d(7, 7, 7));
      bb.Swell(3);
      bb.GetMaximumPoint();
      bb.GetMinimumPoint();
      bb.IsDisjoint(bb);
      // The query results above are discarded; Swell and Extend change bb before PrintAllProps
      // shows it.
      bb.Extend(new Point3d(25, 0, 0));
      PrintAllProps(bb, true);

      Teigha.Geometry.EllipticalArc3d el31 = new Teigha.Geometry.EllipticalArc3d();
      Teigha.Geometry.EllipticalArc3d el32 = new Teigha.Geometry.EllipticalArc3d(new Point3d(0, 1, 2), new Vector3d(1, 0, 0), new Vector3d(0, 1, 0), 4, 2);
      Teigha.Geometry.EllipticalArc3d el33 = new EllipticalArc3d(new Point3d(0, 1, 0), new Vector3d(0, 1, 0), new Vector3d(1, 0, 0), 4, 2, 0.2, 0.6);
      el31.SetAngles(0.15, 0.3);
      el31.SetAxes(new Vector3d(1, 0, 0), new Vector3d(0, 1, 0));
      // el32 lies in the XY directions about centre (0, 1, 2), so its plane is z = 2.
      Plane pl = el32.GetPlane();
      el33.ClosestPointToPlane(pl);
      el33.IsCircular();
      el33.IsInside(new Point3d(1, 1, 1));

      PrintAllProps(el31, true);
      PrintAllProps(el32, true);
      PrintAllProps(el33, true);

      Point3d p1 = new Point3d(0, 0, 0);
      Point3d p2d1_3d = new Point3d(0, 4, 0);
      Point3d p3 = new Point3d(0, 7, 9);
      Point3d p4 = new Point3d(15, 0, 3);
      Point3dCollection p3dc = new Point3dCollection();
      p3dc.Add(p1);
      p3dc.Add(p2d1_3d);
      p3dc.Add(p3);
      p3dc.Add(p4);
      // The four points become the curve's fit points, so FitPointAt(1) reads (0, 4, 0).
      PolylineCurve3d pcurv31 = new PolylineCurve3d(p3dc);
      PolylineCurve3d pcurv32 = new PolylineCurve3d(el32, 1);

      pcurv31.FitPointAt(1);

      PrintAllProps(pcurv31, true);
      PrintAllProps(pcurv32, true);

      KnotCollection cd1 = new Teigha.Geometry.KnotCollection();
      cd1.Add(0.5);
      cd1.Add(0.6);
      cd1.Add(0.9);
      cd1.Add(1);
      cd1.Add(1);
      cd1.Add(1);
      LineSegment3d lns1 = new Teigha.Geometry.LineSegment3d(new Point3d(1, 2, 3), new Point3d(4, 5, 6));

      NurbCurve3d nurb31 = new NurbCurve3d();
      NurbCurve3d nurb32 = new NurbCurve3d(el32);
      NurbCurve3d nurb33 = new Teigha.Geometry.NurbCurve3d(lns1);
      NurbCurve3d nurb34 = new Teigha.Geometry.NurbCurve3d(p3dc);
      // Interpolates the four points with the given start and end tangents.
      Teigha.Geometry.NurbCurve3d nurb35 = new Teigha.Geometry.NurbCurve3d(p3dc, new Vector3d(1, 0, 0), new Vector3d(0, 1, 0), true, true);

      // With zero-based indices, inserting (0, 3, 0) at 1 shifts (0, 4, 0) to index 2, which the
      // delete then removes, so GetFitPointAt(2) reads (0, 7, 9).
      nurb35.AddFitPointAt(1, new Point3d(0, 3, 0));
      nurb35.DeleteFitPointAt(2);
      nurb35.GetFitPointAt(2);
      nurb35.GetFitTangents();
      nurb35.MakeRational(2);
      // Removes the fit points and tangents, so the DefinitionData read below comes only from the
      // knots and control points.
      nurb35.PurgeFitData();
      nurb31.SetFitData(p3dc, new Vector3d(1, 0, 0), new Vector3d(0, 1, 0));
      // Overwrites the second fit point just set from p3dc, (0, 4, 0), with (3, 3, 0).
      nurb31.SetFitPointAt(1, new Point3d(3, 3, 0));
      nurb31.SetFitTangents(new Vector3d(0, -1, 0), new Vector3d(1, 1, 0));

      var nurb = nurb35.DefinitionData;
      var nurbknot1 = nurb.Knots;
      var nurbControlp1 = nurb.ControlPoints;

      PrintAllProps(nurbknot1, true);
      PrintAllProps(nurbControlp1, true);
      PrintAllProps(nurb, true);
      PrintAllProps(nurb31, true);
      PrintAllProps(nurb32, true);
      PrintAllProps(nurb33, true);
      PrintAllProps(nurb34, true);
      PrintAllProps(nurb35, true);
    }
  }
}
