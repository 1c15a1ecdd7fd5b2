// Stands in for the drawing toolkit's 2D elliptical arc (Teigha.Geometry.EllipticalArc2d).
using System;

namespace Teigha.Geometry
{
	/// <summary>An ellipse about its center with the given axes and radii; the parameter is the angle from the major axis.</summary>
	public class EllipticalArc2d : Curve2d
	{
		public EllipticalArc2d() : this(Point2d.Origin, Vector2d.XAxis, Vector2d.YAxis, 1, 1)
		{
		}

		public EllipticalArc2d(CircularArc2d arc) : this(arc.Center, arc.ReferenceVector, arc.IsClockWise ? -new Vector2d(-arc.ReferenceVector.Y, arc.ReferenceVector.X) : new Vector2d(-arc.ReferenceVector.Y, arc.ReferenceVector.X), arc.Radius, arc.Radius, arc.StartAngle, arc.EndAngle)
		{
		}

		public EllipticalArc2d(Point2d center, Vector2d majorAxis, Vector2d minorAxis, double majorRadius, double minorRadius) : this(center, majorAxis, minorAxis, majorRadius, minorRadius, 0, 2 * Math.PI)
		{
		}

		public EllipticalArc2d(Point2d center, Vector2d majorAxis, Vector2d minorAxis, double majorRadius, double minorRadius, double startAngle, double endAngle)
		{
			Center = center;
			MajorAxis = majorAxis.GetNormal();
			MinorAxis = minorAxis.GetNormal();
			MajorRadius = majorRadius;
			MinorRadius = minorRadius;
			StartAngle = startAngle;
			EndAngle = endAngle;
		}

		public Point2d Center { get; }
		public Vector2d MajorAxis { get; }
		public Vector2d MinorAxis { get; }
		public double MajorRadius { get; }
		public double MinorRadius { get; }
		public double StartAngle { get; }
		public double EndAngle { get; }

		internal override Interval NaturalInterval => new Interval(StartAngle, EndAngle, 1e-12);

		internal override Point2d PointAt(double parameter)
		{
			return Center + MajorAxis * (MajorRadius * Math.Cos(parameter)) + MinorAxis * (MinorRadius * Math.Sin(parameter));
		}

		/// <summary>Whether the point lies within the full ellipse.</summary>
		public bool IsInside(Point2d point)
		{
			Vector2d v = point - Center;
			double x = v.DotProduct(MajorAxis) / MajorRadius, y = v.DotProduct(MinorAxis) / MinorRadius;
			return x * x + y * y <= 1 + Tolerance.Global.EqualPoint;
		}
	}
}
