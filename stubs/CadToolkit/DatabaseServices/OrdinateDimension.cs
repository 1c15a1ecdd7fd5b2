// Stands in for the toolkit's ordinate dimension (Teigha.DatabaseServices.OrdinateDimension).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Measures the distance of DefiningPoint from Origin along the X axis, or the Y axis.</summary>
	public partial class OrdinateDimension : Dimension
	{
		public OrdinateDimension() : base(IntPtr.Zero, true)
		{
		}

		public Point3d DefiningPoint { get; set; }
		public Point3d LeaderEndPoint { get; set; }
		public Point3d Origin { get; set; }
		public bool UsingXAxis { get; set; } = true;
		public bool UsingYAxis => !UsingXAxis;

		public override double Measurement => Math.Abs(UsingXAxis ? DefiningPoint.X - Origin.X : DefiningPoint.Y - Origin.Y);

		internal override IEnumerable<Point3d> DefiningPoints => base.DefiningPoints.Concat(new[] { DefiningPoint, LeaderEndPoint, Origin });
	}
}
