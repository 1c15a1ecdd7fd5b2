// Stands in for the toolkit's circular arc (Teigha.Geometry.CircularArc3d): set anew, its plane, tangents and where it meets others.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.Geometry
{
	public partial class CircularArc3d
	{
		/// <summary>The full circle about the center in the plane of the normal.</summary>
		public CircularArc3d(Point3d center, Vector3d normal, double radius)
		{
			Set(center, normal, radius);
		}

		public void Set(Point3d center, Vector3d normal, double radius)
		{
			Set(center, normal, normal.GetPerpendicularVector(), radius, 0, 2 * Math.PI);
		}

		public void Set(Point3d center, Vector3d normal, Vector3d referenceVector, double radius, double startAngle, double endAngle)
		{
			Center = center;
			Normal = normal.GetNormal();
			ReferenceVector = referenceVector.GetNormal();
			Radius = radius;
			StartAngle = startAngle;
			EndAngle = endAngle;
		}

		/// <summary>The arc from the first point through the second to the third.</summary>
		public void Set(Point3d startPoint, Point3d point, Point3d endPoint)
		{
			var arc = new CircularArc3d(startPoint, point, endPoint);
			Set(arc.Center, arc.Normal, arc.ReferenceVector, arc.Radius, arc.StartAngle, arc.EndAngle);
		}

		public Plane GetPlane()
		{
			return new Plane(Center, Normal);
		}

		/// <summary>Whether the point lies in the arc's plane within its circle.</summary>
		public bool IsInside(Point3d point)
		{
			return Math.Abs(GetPlane().SignedDistanceTo(point)) <= Tolerance.Global.EqualPoint && point.DistanceTo(Center) <= Radius + Tolerance.Global.EqualPoint;
		}

		/// <summary>The line touching the circle at its point nearest the given one.</summary>
		public Line3d GetTangent(Point3d point)
		{
			double t = GetParameterOf(point);
			Point3d on = PointAt(t);
			return new Line3d(on, Normal.CrossProduct(on - Center));
		}

		/// <summary>The angle of a point about the center, from the reference vector, 0 up to 2 pi.</summary>
		double AngleOf(Point3d point)
		{
			Vector3d v = point - Center, y = Normal.CrossProduct(ReferenceVector);
			double angle = Math.Atan2(v.DotProduct(y), v.DotProduct(ReferenceVector));
			return angle < 0 ? angle + 2 * Math.PI : angle;
		}

		/// <summary>Whether the arc passes the point of its circle.</summary>
		bool Spans(Point3d point)
		{
			double angle = AngleOf(point);
			return GetInterval().Contains(angle) || GetInterval().Contains(angle + 2 * Math.PI) || GetInterval().Contains(angle - 2 * Math.PI);
		}

		/// <summary>Where the straight curve meets the arc: in the arc's plane, the points of the line at the radius.</summary>
		public Point3d[] IntersectWith(LinearEntity3d line)
		{
			var points = new List<Point3d>();
			Plane plane = GetPlane();
			double along = line.Direction.DotProduct(Normal);
			if (Math.Abs(along) > Tolerance.Global.EqualVector)
			{
				double t = -plane.SignedDistanceTo(line.PointOnLine) / along;
				if (line.IsOn(t))
					points.Add(line.EvaluatePoint(t));
			}
			else if (Math.Abs(plane.SignedDistanceTo(line.PointOnLine)) <= Tolerance.Global.EqualPoint)
			{
				Vector3d f = line.PointOnLine - Center;
				double a = line.Direction.DotProduct(line.Direction), b = 2 * f.DotProduct(line.Direction), c = f.DotProduct(f) - Radius * Radius, d = b * b - 4 * a * c;
				if (d >= 0)
					foreach (double t in new[] { (-b - Math.Sqrt(d)) / (2 * a), (-b + Math.Sqrt(d)) / (2 * a) }.Distinct())
						if (line.IsOn(t))
							points.Add(line.EvaluatePoint(t));
			}
			Point3d[] found = points.Where(p => Math.Abs(p.DistanceTo(Center) - Radius) <= 1e-9 * Math.Max(1, Radius) && Spans(p)).ToArray();
			return found.Length == 0 ? null : found;
		}

		/// <summary>Where the line meets the arc when both are seen along the direction (projected onto the arc's plane).</summary>
		public Point3d[] ProjectedIntersectWith(LinearEntity3d line, Vector3d projectDirection)
		{
			Plane plane = GetPlane();
			double along = projectDirection.DotProduct(Normal);
			if (Math.Abs(along) <= Tolerance.Global.EqualVector)
				return null;
			Func<Point3d, Point3d> project = p => p - projectDirection * (plane.SignedDistanceTo(p) / along);
			Point3d start = project(line.PointOnLine), next = project(line.PointOnLine + line.Direction);
			return IntersectWith(new Line3d(start, next - start));
		}

		/// <summary>Where the two circles meet, kept where both arcs pass; none for arcs in different planes or apart.</summary>
		public Point3d[] IntersectWith(CircularArc3d arc)
		{
			if (!Normal.IsParallelTo(arc.Normal) || Math.Abs(GetPlane().SignedDistanceTo(arc.Center)) > Tolerance.Global.EqualPoint)
				return null;
			Vector3d between = arc.Center - Center;
			double d = between.Length;
			if (d == 0 || d > Radius + arc.Radius || d < Math.Abs(Radius - arc.Radius))
				return null;
			double a = (Radius * Radius - arc.Radius * arc.Radius + d * d) / (2 * d), h = Math.Sqrt(Math.Max(0, Radius * Radius - a * a));
			Vector3d u = between.GetNormal(), n = Normal.CrossProduct(u).GetNormal();
			Point3d[] found = (h == 0 ? new[] { Center + u * a } : new[] { Center + u * a + n * h, Center + u * a - n * h }).Where(p => Spans(p) && arc.Spans(p)).ToArray();
			return found.Length == 0 ? null : found;
		}
	}
}
