// Stands in for the toolkit's jogged radius dimension (Teigha.DatabaseServices.RadialDimensionLarge).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Measures the radius, from Center to ChordPoint (the jogged line starts at OverrideCenter).</summary>
	public partial class RadialDimensionLarge : Dimension
	{
		public RadialDimensionLarge() : base(IntPtr.Zero, true)
		{
		}

		public Point3d Center { get; set; }
		public Point3d ChordPoint { get; set; }
		public Point3d JogPoint { get; set; }
		public double JogAngle { get; set; } = Math.PI / 4;
		public Point3d OverrideCenter { get; set; }

		public override double Measurement => Center.DistanceTo(ChordPoint);

		internal override IEnumerable<Point3d> DefiningPoints => base.DefiningPoints.Concat(new[] { Center, ChordPoint, JogPoint, OverrideCenter });
	}
}
