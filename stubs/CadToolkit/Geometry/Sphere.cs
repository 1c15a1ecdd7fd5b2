// Stands in for the drawing toolkit's sphere (Teigha.Geometry.Sphere).
using System;

namespace Teigha.Geometry
{
	/// <summary>The points at the radius from the center; u is the latitude from the equator towards the north axis, v the longitude from the reference axis.</summary>
	public class Sphere : Surface
	{
		readonly double radius, startAngleU, endAngleU, startAngleV, endAngleV;
		readonly Point3d center;
		readonly Vector3d north, reference;

		public Sphere() : this(1, Point3d.Origin)
		{
		}

		public Sphere(double radius, Point3d center) : this(radius, center, Vector3d.ZAxis, Vector3d.XAxis, -Math.PI / 2, Math.PI / 2, -Math.PI, Math.PI)
		{
		}

		public Sphere(double radius, Point3d center, Vector3d northAxis, Vector3d referenceAxis, double startAngleU, double endAngleU, double startAngleV, double endAngleV)
		{
			this.radius = radius;
			this.center = center;
			north = northAxis.GetNormal();
			reference = referenceAxis.GetNormal();
			this.startAngleU = startAngleU;
			this.endAngleU = endAngleU;
			this.startAngleV = startAngleV;
			this.endAngleV = endAngleV;
		}

		internal override Interval[] Envelope => new[] { new Interval(startAngleU, endAngleU, 1e-12), new Interval(startAngleV, endAngleV, 1e-12) };

		internal override Point3d PointAt(Point2d parameter)
		{
			Vector3d across = north.CrossProduct(reference);
			Vector3d equator = reference * Math.Cos(parameter.Y) + across * Math.Sin(parameter.Y);
			return center + equator * (radius * Math.Cos(parameter.X)) + north * (radius * Math.Sin(parameter.X));
		}
	}
}
