// Stands in for the drawing toolkit's cylinder (Teigha.Geometry.Cylinder).
using System;

namespace Teigha.Geometry
{
	/// <summary>The points at the radius from the axis through the origin; u is the height along the axis, v the angle about it.</summary>
	public class Cylinder : Surface
	{
		readonly double radius;
		readonly Point3d origin;
		readonly Vector3d axis;

		public Cylinder() : this(1, Point3d.Origin, Vector3d.ZAxis)
		{
		}

		public Cylinder(double radius, Point3d origin, Vector3d axisOfSymmetry)
		{
			this.radius = radius;
			this.origin = origin;
			axis = axisOfSymmetry.GetNormal();
		}

		internal override Interval[] Envelope => new[] { new Interval(1e-12), new Interval(-Math.PI, Math.PI, 1e-12) };

		internal override Point3d PointAt(Point2d parameter)
		{
			Vector3d x = axis.GetPerpendicularVector().GetNormal(), y = axis.CrossProduct(x);
			return origin + axis * parameter.X + x * (radius * Math.Cos(parameter.Y)) + y * (radius * Math.Sin(parameter.Y));
		}

		/// <summary>Where the straight curve crosses the unbounded cylinder.</summary>
		public Point3d[] IntersectWith(LinearEntity3d line)
		{
			return SurfaceCrossings.Of(line, p =>
			{
				SurfaceCrossings.AxisCoordinates(p, origin, axis, out double radial, out _);
				return radial - radius;
			});
		}
	}
}
