// Stands in for the drawing toolkit's plane (Teigha.Geometry.Plane): how it lies to lines and other planes.
using System;

namespace Teigha.Geometry
{
	public partial class Plane
	{
		/// <summary>The line where the two planes meet; null for parallel planes.</summary>
		public Line3d IntersectWith(PlanarEntity plane)
		{
			Vector3d direction = Normal.CrossProduct(plane.Normal);
			if (direction.IsZeroLength())
				return null;
			double d1 = Normal.DotProduct(PointOnPlane.GetAsVector()), d2 = plane.Normal.DotProduct(plane.PointOnPlane.GetAsVector());
			Vector3d point = (plane.Normal * d1 - Normal * d2).CrossProduct(direction) / direction.DotProduct(direction);
			return new Line3d(Point3d.Origin + point, direction);
		}

		/// <summary>The point where the straight curve crosses the plane; none when it runs along it or stops short.</summary>
		public Point3d[] IntersectWith(LinearEntity3d line)
		{
			double along = Normal.DotProduct(line.Direction);
			if (Math.Abs(along) <= Tolerance.Global.EqualVector)
				return null;
			double t = -SignedDistanceTo(line.PointOnLine) / along;
			return line.IsOn(t) ? new[] { line.EvaluatePoint(t) } : null;
		}

		/// <summary>The plane's point nearest the straight curve (where it crosses, or the foot from its point when parallel).</summary>
		public Point3d ClosestPointToLinearEntity(LinearEntity3d line)
		{
			Point3d[] crossing = IntersectWith(line);
			Point3d from = crossing != null ? crossing[0] : line.PointOnLine;
			return from - Normal * SignedDistanceTo(from);
		}

		/// <summary>This plane's point nearest the other plane: its own point when they meet, else the foot of the other's point.</summary>
		public Point3d ClosestPointToPlanarEntity(PlanarEntity plane)
		{
			Line3d meeting = IntersectWith(plane);
			return meeting != null ? meeting.PointOnLine : plane.PointOnPlane - Normal * SignedDistanceTo(plane.PointOnPlane);
		}

		public bool IsParallelTo(PlanarEntity plane)
		{
			return Normal.IsParallelTo(plane.Normal);
		}

		public bool IsCoplanarTo(PlanarEntity plane)
		{
			return IsParallelTo(plane) && Math.Abs(SignedDistanceTo(plane.PointOnPlane)) <= Tolerance.Global.EqualPoint;
		}

		public bool IsPerpendicularTo(PlanarEntity plane)
		{
			return Normal.IsPerpendicularTo(plane.Normal);
		}

		/// <summary>Whether the line runs along the normal.</summary>
		public bool IsPerpendicularTo(LinearEntity3d line)
		{
			return Normal.IsParallelTo(line.Direction);
		}

		/// <summary>Its point and the axes its plane coordinates run along.</summary>
		public CoordinateSystem3d GetCoordinateSystem()
		{
			Vector3d.Axes(Normal, out Vector3d xAxis, out Vector3d yAxis);
			return new CoordinateSystem3d(PointOnPlane, xAxis, yAxis);
		}
	}
}
