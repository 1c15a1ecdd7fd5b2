// Stands in for the toolkit's circle (Teigha.DatabaseServices.Circle): its curve members beside Entities.cs.
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>The parameter is the angle from the X axis of the circle's plane.</summary>
	public partial class Circle
	{
		public override double StartParam => 0;
		public override double EndParam => 2 * Math.PI;
		public override double Area => Math.PI * Radius * Radius;

		public override Point3d GetPointAtParameter(double value)
		{
			return OnCircle(Center, Normal, Radius, value);
		}

		public override double GetDistanceAtParameter(double value)
		{
			return Radius * value;
		}

		public double Thickness { get; set; }
		public double Diameter => 2 * Radius;

		internal override IEnumerable<Point3d> DefiningPoints => Conic(Center, Normal, Radius, StartParam, EndParam);
	}
}
