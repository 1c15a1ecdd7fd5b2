// Stands in for the toolkit's diameter dimension (Teigha.DatabaseServices.DiametricDimension).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Measures the distance across, from ChordPoint to FarChordPoint.</summary>
	public class DiametricDimension : Dimension
	{
		public DiametricDimension() : base(IntPtr.Zero, true)
		{
		}

		public Point3d ChordPoint { get; set; }
		public Point3d FarChordPoint { get; set; }
		public double LeaderLength { get; set; }

		public override double Measurement => ChordPoint.DistanceTo(FarChordPoint);

		internal override IEnumerable<Point3d> DefiningPoints => base.DefiningPoints.Concat(new[] { ChordPoint, FarChordPoint });

		public DiametricDimension(Point3d chordPoint, Point3d farChordPoint, double leaderLength, string dimensionText, ObjectId dimensionStyle) : this()
		{
			ChordPoint = chordPoint;
			FarChordPoint = farChordPoint;
			LeaderLength = leaderLength;
			DimensionText = dimensionText;
			DimensionStyleName = StyleName(dimensionStyle);
		}

		public override void TransformBy(Matrix3d transform)
		{
			ChordPoint = ChordPoint.TransformBy(transform);
			FarChordPoint = FarChordPoint.TransformBy(transform);
		}
	}
}
