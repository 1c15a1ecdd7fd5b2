// Stands in for the toolkit's arc (Teigha.DatabaseServices.Arc).
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// An arc about Center, counter-clockwise about Normal from StartAngle to EndAngle (angles from the X
	/// axis of its plane). The parameter is the angle, from StartAngle on.
	/// </summary>
	public partial class Arc : Curve
	{
		public Arc() : base(IntPtr.Zero, true)
		{
			Normal = Vector3d.ZAxis;
		}

		public Arc(Point3d center, Vector3d normal, double radius, double startAngle, double endAngle) : this()
		{
			Center = center;
			Normal = normal;
			Radius = radius;
			StartAngle = startAngle;
			EndAngle = endAngle;
		}

		public Point3d Center { get; set; }
		public Vector3d Normal { get; set; }
		public double Radius { get; set; }
		public double StartAngle { get; set; }
		public double EndAngle { get; set; }

		/// <summary>The included angle, above 0 and up to a full turn.</summary>
		double Sweep
		{
			get
			{
				double sweep = (EndAngle - StartAngle) % (2 * Math.PI);
				return sweep <= 0 ? sweep + 2 * Math.PI : sweep;
			}
		}

		public override double StartParam => StartAngle;
		public override double EndParam => StartAngle + Sweep;

		/// <summary>The area between the arc and its chord.</summary>
		public override double Area => Radius * Radius / 2 * (Sweep - Math.Sin(Sweep));

		public override Point3d GetPointAtParameter(double value)
		{
			return OnCircle(Center, Normal, Radius, value);
		}

		public override double GetDistanceAtParameter(double value)
		{
			return Radius * (value - StartParam);
		}

		public double Thickness { get; set; }
		public double TotalAngle => Sweep;
		public double Length => Radius * Sweep;

		internal override IEnumerable<Point3d> DefiningPoints => Conic(Center, Normal, Radius, StartParam, EndParam);
	}
}
