// Stands in for the drawing toolkit's cone (Teigha.Geometry.Cone).
using System;

namespace Teigha.Geometry
{
	/// <summary>The cone through the base circle whose side makes the given half-angle with the axis; u is the height along the axis, v the angle about it.</summary>
	public class Cone : Surface
	{
		readonly double cosineAngle, sineAngle, baseRadius;
		readonly Point3d baseOrigin;
		readonly Vector3d axis;

		public Cone() : this(Math.Sqrt(0.5), Math.Sqrt(0.5), Point3d.Origin, 1, Vector3d.ZAxis)
		{
		}

		public Cone(double cosineAngle, double sineAngle, Point3d baseOrigin, double baseRadius, Vector3d axisOfSymmetry)
		{
			this.cosineAngle = cosineAngle;
			this.sineAngle = sineAngle;
			this.baseOrigin = baseOrigin;
			this.baseRadius = baseRadius;
			axis = axisOfSymmetry.GetNormal();
		}

		internal override Interval[] Envelope => new[] { new Interval(1e-12), new Interval(-Math.PI, Math.PI, 1e-12) };

		internal override Point3d PointAt(Point2d parameter)
		{
			Vector3d x = axis.GetPerpendicularVector().GetNormal(), y = axis.CrossProduct(x);
			double r = baseRadius + parameter.X * sineAngle / cosineAngle;
			return baseOrigin + axis * parameter.X + x * (r * Math.Cos(parameter.Y)) + y * (r * Math.Sin(parameter.Y));
		}
	}
}
