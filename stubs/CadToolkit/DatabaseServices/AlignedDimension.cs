// Stands in for the toolkit's aligned dimension (Teigha.DatabaseServices.AlignedDimension).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Measures the distance between its extension line points.</summary>
	public partial class AlignedDimension : Dimension
	{
		public AlignedDimension() : base(IntPtr.Zero, true)
		{
		}

		public Point3d XLine1Point { get; set; }
		public Point3d XLine2Point { get; set; }
		public Point3d DimLinePoint { get; set; }
		public double Oblique { get; set; }

		public override double Measurement => XLine1Point.DistanceTo(XLine2Point);

		internal override IEnumerable<Point3d> DefiningPoints => base.DefiningPoints.Concat(new[] { XLine1Point, XLine2Point, DimLinePoint });
	}
}
