// Stands in for the drawing toolkit's torus (Teigha.Geometry.Torus).
using System;

namespace Teigha.Geometry
{
	/// <summary>The tube of the minor radius about the circle of the major radius around the axis; u turns about the axis, v about the tube.</summary>
	public class Torus : Surface
	{
		readonly double majorRadius, minorRadius, startAngleU, endAngleU, startAngleV, endAngleV;
		readonly Point3d center;
		readonly Vector3d axis, reference;

		public Torus() : this(1, 0.5, Point3d.Origin, Vector3d.ZAxis)
		{
		}

		public Torus(double majorRadius, double minorRadius, Point3d center, Vector3d axisOfSymmetry) : this(majorRadius, minorRadius, center, axisOfSymmetry, axisOfSymmetry.GetPerpendicularVector(), -Math.PI, Math.PI, -Math.PI, Math.PI)
		{
		}

		public Torus(double majorRadius, double minorRadius, Point3d center, Vector3d axisOfSymmetry, Vector3d referenceAxis, double startAngleU, double endAngleU, double startAngleV, double endAngleV)
		{
			this.majorRadius = majorRadius;
			this.minorRadius = minorRadius;
			this.center = center;
			axis = axisOfSymmetry.GetNormal();
			reference = referenceAxis.GetNormal();
			this.startAngleU = startAngleU;
			this.endAngleU = endAngleU;
			this.startAngleV = startAngleV;
			this.endAngleV = endAngleV;
		}

		internal override Interval[] Envelope => new[] { new Interval(startAngleU, endAngleU, 1e-12), new Interval(startAngleV, endAngleV, 1e-12) };

		internal override Point3d PointAt(Point2d parameter)
		{
			Vector3d radial = reference * Math.Cos(parameter.X) + axis.CrossProduct(reference) * Math.Sin(parameter.X);
			return center + radial * (majorRadius + minorRadius * Math.Cos(parameter.Y)) + axis * (minorRadius * Math.Sin(parameter.Y));
		}

		/// <summary>Where the straight curve crosses the full torus.</summary>
		public Point3d[] IntersectWith(LinearEntity3d line)
		{
			return SurfaceCrossings.Of(line, p =>
			{
				SurfaceCrossings.AxisCoordinates(p, center, axis, out double radial, out double height);
				return Math.Sqrt((radial - majorRadius) * (radial - majorRadius) + height * height) - minorRadius;
			});
		}
	}
}
