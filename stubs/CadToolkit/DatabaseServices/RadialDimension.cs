// Stands in for the toolkit's radius dimension (Teigha.DatabaseServices.RadialDimension).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Measures the radius, from Center to ChordPoint.</summary>
	public partial class RadialDimension : Dimension
	{
		public RadialDimension() : base(IntPtr.Zero, true)
		{
		}

		public Point3d Center { get; set; }
		public Point3d ChordPoint { get; set; }
		public double LeaderLength { get; set; }

		public override double Measurement => Center.DistanceTo(ChordPoint);

		internal override IEnumerable<Point3d> DefiningPoints => base.DefiningPoints.Concat(new[] { Center, ChordPoint });
	}
}
