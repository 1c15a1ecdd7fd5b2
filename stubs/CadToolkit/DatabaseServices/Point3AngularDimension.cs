// Stands in for the toolkit's three-point angular dimension (Teigha.DatabaseServices.Point3AngularDimension).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Measures the angle at CenterPoint between its extension line points.</summary>
	public partial class Point3AngularDimension : Dimension
	{
		public Point3AngularDimension() : base(IntPtr.Zero, true)
		{
		}

		public Point3d CenterPoint { get; set; }
		public Point3d XLine1Point { get; set; }
		public Point3d XLine2Point { get; set; }
		public Point3d ArcPoint { get; set; }

		public override double Measurement => AngleAt(CenterPoint, XLine1Point, XLine2Point);

		internal override IEnumerable<Point3d> DefiningPoints => base.DefiningPoints.Concat(new[] { CenterPoint, XLine1Point, XLine2Point, ArcPoint });
	}
}
