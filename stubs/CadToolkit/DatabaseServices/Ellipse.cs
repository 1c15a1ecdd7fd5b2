// Stands in for the toolkit's ellipse (Teigha.DatabaseServices.Ellipse).
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// An ellipse or elliptical arc about Center in the plane of Normal, with MajorAxis as its major
	/// radius and direction, and RadiusRatio as minor over major radius. StartAngle and EndAngle are
	/// angles from the major axis; the parameter t gives the point Center + MajorAxis cos t + MinorAxis sin t.
	/// </summary>
	public partial class Ellipse : Curve
	{
		public Ellipse() : base(IntPtr.Zero, true)
		{
			Normal = Vector3d.ZAxis;
			MajorAxis = new Vector3d(1, 0, 0);
			RadiusRatio = 1;
			EndAngle = 2 * Math.PI;
		}

		public Ellipse(Point3d center, Vector3d unitNormal, Vector3d majorAxis, double radiusRatio, double startAngle, double endAngle) : this()
		{
			Set(center, unitNormal, majorAxis, radiusRatio, startAngle, endAngle);
		}

		public Point3d Center { get; set; }
		public Vector3d Normal { get; set; }
		public Vector3d MajorAxis { get; set; }
		public double RadiusRatio { get; set; }
		public double StartAngle { get; set; }
		public double EndAngle { get; set; }

		public double MajorRadius => MajorAxis.Length;
		public double MinorRadius => MajorRadius * RadiusRatio;

		public Vector3d MinorAxis => Normal.GetNormal().CrossProduct(MajorAxis) * RadiusRatio;

		public override double StartParam => Turn(ParameterAtAngle(StartAngle));

		public override double EndParam
		{
			get
			{
				double start = StartParam;
				if (Turn(EndAngle - StartAngle) == 0)
					return start + 2 * Math.PI;
				double end = Turn(ParameterAtAngle(EndAngle) - start);
				return start + (end == 0 ? 2 * Math.PI : end);
			}
		}

		/// <summary>For an arc, the area between the arc and its chord.</summary>
		public override double Area
		{
			get
			{
				double sweep = EndParam - StartParam;
				return MajorRadius * MinorRadius / 2 * (sweep - Math.Sin(sweep));
			}
		}

		public override Point3d GetPointAtParameter(double value)
		{
			return Center + MajorAxis * Math.Cos(value) + MinorAxis * Math.Sin(value);
		}

		public override double GetDistanceAtParameter(double value)
		{
			return NumericDistance(StartParam, value, 64);
		}

		internal override IEnumerable<Point3d> DefiningPoints => Extremes(Center, MajorAxis, MinorAxis, StartParam, EndParam);

		/// <summary>The parameter of the point in the direction at this angle from the major axis.</summary>
		double ParameterAtAngle(double angle)
		{
			return Math.Atan2(MajorRadius * Math.Sin(angle), MinorRadius * Math.Cos(angle));
		}

		static double Turn(double angle)
		{
			angle %= 2 * Math.PI;
			return angle < 0 ? angle + 2 * Math.PI : angle;
		}
	}
}
