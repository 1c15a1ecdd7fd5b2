// Stands in for the toolkit's radius dimension (Teigha.DatabaseServices.RadialDimension).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Measures the radius, from Center to ChordPoint.</summary>
	public class RadialDimension : Dimension
	{
		public RadialDimension() : base(IntPtr.Zero, true)
		{
		}

		public Point3d Center { get; set; }
		public Point3d ChordPoint { get; set; }
		public double LeaderLength { get; set; }

		public override double Measurement => Center.DistanceTo(ChordPoint);

		internal override IEnumerable<Point3d> DefiningPoints => base.DefiningPoints.Concat(new[] { Center, ChordPoint });

		public RadialDimension(Point3d center, Point3d chordPoint, double leaderLength, string dimensionText, ObjectId dimensionStyle) : this()
		{
			Center = center;
			ChordPoint = chordPoint;
			LeaderLength = leaderLength;
			DimensionText = dimensionText;
			DimensionStyleName = StyleName(dimensionStyle);
		}

		public override void TransformBy(Matrix3d transform)
		{
			Center = Center.TransformBy(transform);
			ChordPoint = ChordPoint.TransformBy(transform);
		}
	}
}
