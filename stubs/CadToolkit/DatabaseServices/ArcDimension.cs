// Stands in for the toolkit's arc length dimension (Teigha.DatabaseServices.ArcDimension).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Measures the length of the arc about CenterPoint between its extension line points.</summary>
	public partial class ArcDimension : Dimension
	{
		public ArcDimension() : base(IntPtr.Zero, true)
		{
		}

		public Point3d CenterPoint { get; set; }
		public Point3d XLine1Point { get; set; }
		public Point3d XLine2Point { get; set; }
		public Point3d ArcPoint { get; set; }
		public Point3d Leader1Point { get; set; }
		public Point3d Leader2Point { get; set; }
		public double ArcStartParam { get; set; }
		public double ArcEndParam { get; set; }
		public int ArcSymbolType { get; set; }
		public bool HasLeader { get; set; }
		public bool IsPartial { get; set; }

		/// <summary>The arc runs counter-clockwise from the first extension line point to the second, so it may pass half a turn.</summary>
		public override double Measurement
		{
			get
			{
				Vector3d start = XLine1Point - CenterPoint, end = XLine2Point - CenterPoint;
				double sweep = Math.Atan2(end.Y, end.X) - Math.Atan2(start.Y, start.X);
				return start.Length * (sweep <= 0 ? sweep + 2 * Math.PI : sweep);
			}
		}

		internal override IEnumerable<Point3d> DefiningPoints => base.DefiningPoints.Concat(new[] { CenterPoint, XLine1Point, XLine2Point, ArcPoint });

	}
}
