/*
 * Turns curves into point lists that approximate their outline, which FillCurveDrawableOverrule
 * passes to Geometry.Polygon as a filled shape. Straight segments contribute their vertices, while
 * arcs, circles, ellipses and bulged polyline segments are sampled at steps of about 5 degrees of
 * arc. Polyline arc segments are rebuilt as Arc entities by circArc2Arc before sampling, and
 * polyline results are cleared of repeated points. Curve types with no branch give an empty
 * collection.
 */
using System;
using System.Collections.Generic;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace ZalnoNia
{
    public static class TraceEntity
    {
        /// <summary>
        /// Five degrees in radians, about 0.0873; multiplied by a radius it gives the arc length
        /// per 5 degrees, e.g. radius 10 gives a step of about 0.873.
        /// </summary>
        const double angOrigin = 5 * (Math.PI / 180);

        /// <summary>
        /// Picks a tracer by runtime type; Polyline is tested before the other types, and a spline
        /// is traced through its polyline form.
        /// </summary>
        public static Point3dCollection TraceCurve(this Curve cur)
        {

            Point3dCollection point3d = new Point3dCollection();

            if (cur is Polyline)
            {

                Polyline pl = cur as Polyline;
                point3d = TracePolyline(pl);


            }
            else if (cur is Polyline2d)
            {
                Polyline2d pl2d = cur as Polyline2d;
                point3d = TracePolyline2d(pl2d);
            }
            else if (cur is Line)
            {
                Line line = cur as Line;
                point3d.Add(line.StartPoint);
                point3d.Add(line.EndPoint);
            }
            else if (cur is Arc)
            {
                Arc arc = cur as Arc;
                point3d = TraceArc(arc);
            }
            else if (cur is Circle)
            {
                Circle cir = cur as Circle;
                point3d = TraceCircle(cir);
            }
            else if (cur is Spline)
            {
                Spline spline = cur as Spline;
                Polyline pl = (Polyline)spline.ToPolyline();
                point3d = TracePolyline(pl);
            }
            else if (cur is Ellipse)
            {
                Ellipse ellipse = cur as Ellipse;
                double length = cur.GetDistanceAtParameter(cur.EndParam);
                // The mean of both radii stands in for a single radius, e.g. radii 4 and 2 give 3
                // and a step of about 0.262.
                double diff = angOrigin * (ellipse.MajorRadius + ellipse.MinorRadius) / 2;

                double distPtr = diff; //distance pointer size


                point3d.Add(ellipse.StartPoint);

                while (distPtr < length)
                {
                    Point3d point = ellipse.GetPointAtDist(distPtr);
                    point3d.Add(point);
                    distPtr += diff;

                }

            }

            return point3d;
        }

        private static void RemoveDuplicate(this Point3dCollection pts)
        {
            RemoveDuplicate(pts, Tolerance.Global);
        }

        /// <summary>
        /// Sorts a copy by X so that only neighbours within tol.EqualPoint in X need comparing; the
        /// inner scan stops at the first point farther away. Example: (0,0), (5,0), (0,0) sorts to
        /// (0,0), (0,0), (5,0); the second (0,0) is dropped from both lists, then (5,0) ends the
        /// scan.
        /// </summary>
        private static void RemoveDuplicate(this Point3dCollection pts, Tolerance tol)
        {
            //remove pts is duplicated
            List<Point3d> point3ds = new List<Point3d>();

            for (int i = 0; i < pts.Count; i++)
            {
                point3ds.Add(pts[i]);
            }

            point3ds.Sort(new Comparison<Point3d>((p1, p2) => p1.X.CompareTo(p2.X)));

            for (int i = 0; i < point3ds.Count - 1; i++)
            {
                for (int j = i + 1; j < point3ds.Count;)
                {
                    if ((point3ds[j].X - point3ds[i].X) > tol.EqualPoint)
                        break;
                    else
                        if (point3ds[i].IsEqualTo(point3ds[j], tol))
                    {
                        // One matching entry is removed from the caller's collection; j is not
                        // advanced because RemoveAt shifts the next point into slot j.
                        pts.Remove(point3ds[j]);
                        point3ds.RemoveAt(j);
                    }
                    else
                        j++;
                }
            }
        }

        /// <summary>
        /// Adds the start point, a point at every step along the arc while below its length, then
        /// the end point. Example: radius 2, 12 degree arc: length about 0.419, step about 0.175,
        /// samples at 0.175 and 0.349, so four points in all.
        /// </summary>
        public static Point3dCollection TraceArc(this Arc arc)
        {
            Point3dCollection point3ds = new Point3dCollection();
            Point3d endPoint = arc.EndPoint;
            Point3d startPoint = arc.StartPoint;

            double length = arc.GetDistanceAtParameter(arc.EndParam);
            double diff = angOrigin * arc.Radius;

            double distPtr = diff; //distance pointer size

            point3ds.Add(startPoint);

            while (distPtr < length)
            {
                Point3d point = arc.GetPointAtDist(distPtr);
                point3ds.Add(point);
                distPtr += diff;
            }

            point3ds.Add(endPoint);

            return point3ds;
        }

        //convert from circularArc3d to arc
        private static Arc circArc2Arc(CircularArc3d circArc)
        {
            Point3d point3d = circArc.Center;
            Vector3d vec3d = circArc.Normal;
            Vector3d xAxis = circArc.ReferenceVector;
            Plane plane = new Plane(point3d, vec3d);
            // CircularArc3d angles count from its ReferenceVector, while Arc angles count from the
            // plane's own X axis, so both angles are shifted by the reference vector's angle on
            // that plane.
            double angle = xAxis.AngleOnPlane(plane);

            return new Arc(point3d, vec3d, circArc.Radius, circArc.StartAngle + angle, circArc.EndAngle + angle);
        }

        /// <summary>
        /// Each straight segment adds only its start point, while each arc segment adds its full
        /// sampled run, both ends included.
        /// </summary>
        private static Point3dCollection TracePolyline(this Polyline pl)
        {

            Point3dCollection point3ds = new Point3dCollection();

            for (int i = 0; i < pl.NumberOfVertices; i++)
            {
                SegmentType str = pl.GetSegmentType(i);

                if (str == SegmentType.Line)
                {
                    LineSegment3d line3d = pl.GetLineSegmentAt(i);
                    Point3d point = line3d.StartPoint;
                    point3ds.Add(point);

                }
                else if (str == SegmentType.Arc)
                {

                    CircularArc3d circArc = pl.GetArcSegmentAt(i);

                    Arc arc = circArc2Arc(circArc);

                    Point3dCollection pointsFromArc = TraceArc(arc);
                    foreach (Point3d pt in pointsFromArc)
                        point3ds.Add(pt);


                }

            }

            // Merges an arc's end point with the start point of the next segment, which lands at
            // the same place; the end of an open polyline is added after this step.
            point3ds.RemoveDuplicate();

            if (pl.Closed == false)
                point3ds.Add(pl.EndPoint);



            return point3ds;
        }

        private static Point3dCollection TracePolyline2d(this Polyline2d pl)
        {
            Point3dCollection pt3ds = new Point3dCollection();
            CircularArc3d circArc3d = new CircularArc3d();

            // Encloses GetVertices so the vertices it returns can still be read in the loop below.
            using (Transaction tr = pl.Database.TransactionManager.StartTransaction())
            {
                List<Vertex2d> vertices = pl.GetVertices();

                // On an open polyline the last vertex starts no segment, so it is not read here and
                // is added later as EndPoint; on a closed one it starts the closing segment.
                int count = pl.Closed ? vertices.Count : vertices.Count - 1;

                double bulge = 0;

                for (int i = 0; i < count; i++)
                {
                    bulge = vertices[i].Bulge;
                    if (bulge != 0)
                    {
                        circArc3d = pl.GetArcSegmentAt(i);
                        Arc arc = circArc2Arc(circArc3d);

                        Point3dCollection pt3dForArcs = TraceArc(arc);
                        foreach (Point3d pt3d in pt3dForArcs)
                            pt3ds.Add(pt3d);

                    }
                    else
                    {
                        Point3d pt3d = vertices[i].Position;
                        pt3ds.Add(pt3d);
                    }
                }
                tr.Commit();
            }
            if (pl.Closed == false)
                pt3ds.Add(pl.EndPoint);

            // Runs after EndPoint is added, so an end point equal to an earlier point is merged
            // too.
            pt3ds.RemoveDuplicate();

            return pt3ds;
        }

        /// <summary>
        /// The vertices are opened in a transaction that is committed before the list is returned,
        /// so they stay readable only inside a caller's enclosing transaction.
        /// </summary>
        private static List<Vertex2d> GetVertices(this Polyline2d pl)
        {
            List<Vertex2d> vertices = new List<Vertex2d>();

            using (Transaction tr = pl.Database.TransactionManager.StartTransaction())
            {

                foreach (ObjectId id in pl)
                {
                    Vertex2d vert = (Vertex2d)tr.GetObject(id, OpenMode.ForRead);
                    if (vert.VertexType != Vertex2dType.SplineVertex)

                        vertices.Add(vert);

                }
                tr.Commit();
            }

            return vertices;
        }

        /// <summary>
        /// Builds the arc through the points at parameters index, index + 0.5 and index + 1, e.g.
        /// 2, 2.5 and 3 for index 2; any failure is rethrown as ArgumentOutOfRangeException for
        /// index.
        /// </summary>
        private static CircularArc3d GetArcSegmentAt(this Polyline2d pl, int index)
        {
            try
            {
                Point3d pt1 = pl.GetPointAtParameter(index);
                Point3d pt3 = pl.GetPointAtParameter(index + 0.5);
                Point3d pt2 = pl.GetPointAtParameter(index + 1);

                return new CircularArc3d(pt1, pt3, pt2);
            }
            catch
            {
                throw new ArgumentOutOfRangeException("index");
            }
        }

        /// <summary>
        /// Samples like TraceArc but adds no separate end point; radius 10 gives a length of about
        /// 62.83 and about 72 points.
        /// </summary>
        private static Point3dCollection TraceCircle(this Circle cir)
        {
            Point3dCollection point3ds = new Point3dCollection();

            double length = cir.GetDistanceAtParameter(cir.EndParam);
            double diff = angOrigin * cir.Radius;

            double distPtr = diff; //distance pointer size

            point3ds.Add(cir.StartPoint);

            while (distPtr < length)
            {
                Point3d point = cir.GetPointAtDist(distPtr);
                point3ds.Add(point);
                distPtr += diff;
            }

            return point3ds;
        }
    }
}
