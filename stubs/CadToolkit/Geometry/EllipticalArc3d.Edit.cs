// Stands in for the drawing toolkit's elliptical arc (Teigha.Geometry.EllipticalArc3d): default and full ellipses, changes and tests.
using System;

namespace Teigha.Geometry
{
	public partial class EllipticalArc3d
	{
		/// <summary>The unit circle about the origin in the XY plane.</summary>
		public EllipticalArc3d() : this(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, 1, 1, 0, 2 * Math.PI)
		{
		}

		public EllipticalArc3d(Point3d center, Vector3d majorAxis, Vector3d minorAxis, double majorRadius, double minorRadius) : this(center, majorAxis, minorAxis, majorRadius, minorRadius, 0, 2 * Math.PI)
		{
		}

		public void SetAngles(double startAngle, double endAngle)
		{
			StartAngle = startAngle;
			EndAngle = endAngle;
		}

		public void SetAxes(Vector3d majorAxis, Vector3d minorAxis)
		{
			MajorAxis = majorAxis.GetNormal();
			MinorAxis = minorAxis.GetNormal();
		}

		public Plane GetPlane()
		{
			return new Plane(Center, Normal);
		}

		public bool IsCircular()
		{
			return IsCircular(Tolerance.Global);
		}

		public bool IsCircular(Tolerance tolerance)
		{
			return Math.Abs(MajorRadius - MinorRadius) <= tolerance.EqualPoint;
		}

		/// <summary>Whether the point lies in the ellipse's plane, within the full ellipse.</summary>
		public bool IsInside(Point3d point)
		{
			Vector3d v = point - Center;
			if (Math.Abs(v.DotProduct(Normal)) > Tolerance.Global.EqualPoint)
				return false;
			double x = v.DotProduct(MajorAxis) / MajorRadius, y = v.DotProduct(MinorAxis) / MinorRadius;
			return x * x + y * y <= 1 + Tolerance.Global.EqualPoint;
		}

		/// <summary>The arc's point nearest the plane.</summary>
		public Point3d ClosestPointToPlane(PlanarEntity plane)
		{
			var flat = new Plane(plane.PointOnPlane, plane.Normal);
			return PointAt(ParameterSearch.Least(t => flat.DistanceTo(PointAt(t)), StartAngle, EndAngle));
		}
	}
}
