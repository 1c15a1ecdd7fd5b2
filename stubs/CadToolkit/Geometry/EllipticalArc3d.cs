// Stands in for the drawing toolkit's elliptical arc (Teigha.Geometry.EllipticalArc3d).
using System;

namespace Teigha.Geometry
{
	/// <summary>An ellipse about its center with the given axes and radii; the parameter is the angle from the major axis.</summary>
	public partial class EllipticalArc3d : Curve3d
	{
		public EllipticalArc3d(Point3d center, Vector3d majorAxis, Vector3d minorAxis, double majorRadius, double minorRadius, double startAngle, double endAngle)
		{
			Center = center;
			MajorAxis = majorAxis.GetNormal();
			MinorAxis = minorAxis.GetNormal();
			MajorRadius = majorRadius;
			MinorRadius = minorRadius;
			StartAngle = startAngle;
			EndAngle = endAngle;
		}

		public Point3d Center { get; private set; }
		public Vector3d MajorAxis { get; private set; }
		public Vector3d MinorAxis { get; private set; }
		public double MajorRadius { get; private set; }
		public double MinorRadius { get; private set; }
		public double StartAngle { get; private set; }
		public double EndAngle { get; private set; }
		public Vector3d Normal => MajorAxis.CrossProduct(MinorAxis).GetNormal();

		internal override Interval NaturalInterval => new Interval(StartAngle, EndAngle, 1e-12);

		internal override Point3d PointAt(double parameter)
		{
			return Center + MajorAxis * (MajorRadius * Math.Cos(parameter)) + MinorAxis * (MinorRadius * Math.Sin(parameter));
		}
	}
}
