// Stands in for the toolkit's diameter dimension (Teigha.DatabaseServices.DiametricDimension).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Measures the distance across, from ChordPoint to FarChordPoint.</summary>
	public partial class DiametricDimension : Dimension
	{
		public DiametricDimension() : base(IntPtr.Zero, true)
		{
		}

		public Point3d ChordPoint { get; set; }
		public Point3d FarChordPoint { get; set; }
		public double LeaderLength { get; set; }

		public override double Measurement => ChordPoint.DistanceTo(FarChordPoint);

		internal override IEnumerable<Point3d> DefiningPoints => base.DefiningPoints.Concat(new[] { ChordPoint, FarChordPoint });
	}
}
