// Stands in for the drawing toolkit's straight 3D curves (Teigha.Geometry.LinearEntity3d): where two of them meet.
using System;

namespace Teigha.Geometry
{
	public abstract partial class LinearEntity3d
	{
		public Point3d[] IntersectWith(LinearEntity3d line)
		{
			return IntersectWith(line, Tolerance.Global);
		}

		/// <summary>The point where the two meet (closer than the tolerance), when it lies within both; none for parallel ones.</summary>
		public Point3d[] IntersectWith(LinearEntity3d line, Tolerance tolerance)
		{
			Vector3d d1 = Direction, d2 = line.Direction, r = PointOnLine - line.PointOnLine;
			double a = d1.DotProduct(d1), b = d1.DotProduct(d2), c = d2.DotProduct(d2), d = d1.DotProduct(r), e = d2.DotProduct(r);
			double denominator = a * c - b * b;
			if (Math.Abs(denominator) <= tolerance.EqualVector * a * c)
				return null;
			double t = (b * e - c * d) / denominator, u = (a * e - b * d) / denominator;
			Point3d p = PointAt(t), q = line.PointAt(u);
			if (!IsOn(t) || !line.IsOn(u) || p.DistanceTo(q) > tolerance.EqualPoint)
				return null;
			return new[] { p };
		}
	}
}
