// Stands in for the toolkit's rotated dimension (Teigha.DatabaseServices.RotatedDimension).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Measures the distance between its extension line points along the direction at Rotation.</summary>
	public partial class RotatedDimension : Dimension
	{
		public RotatedDimension() : base(IntPtr.Zero, true)
		{
		}

		public Point3d XLine1Point { get; set; }
		public Point3d XLine2Point { get; set; }
		public Point3d DimLinePoint { get; set; }
		public double Oblique { get; set; }
		public double Rotation { get; set; }

		public override double Measurement => Math.Abs((XLine2Point - XLine1Point).DotProduct(new Vector3d(Math.Cos(Rotation), Math.Sin(Rotation), 0)));

		internal override IEnumerable<Point3d> DefiningPoints => base.DefiningPoints.Concat(new[] { XLine1Point, XLine2Point, DimLinePoint });

		/// <summary>Moves the points as any dimension's; the rotation turns with the transformed X axis.</summary>
		public override void TransformBy(Matrix3d transform)
		{
			base.TransformBy(transform);
			Vector3d xAxis = new Vector3d(1, 0, 0).TransformBy(transform);
			Rotation += Math.Atan2(xAxis.Y, xAxis.X);
		}
	}
}
