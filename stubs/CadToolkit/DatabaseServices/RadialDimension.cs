// Stands in for the toolkit's radial dimension (Teigha.DatabaseServices.RadialDimension).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Measures the radius from Center to ChordPoint, with its text LeaderLength beyond the chord point.</summary>
	public class RadialDimension : Dimension
	{
		public RadialDimension()
		{
		}

		public RadialDimension(Point3d center, Point3d chordPoint, double leaderLength, string dimensionText, ObjectId dimensionStyle)
		{
			Center = center;
			ChordPoint = chordPoint;
			LeaderLength = leaderLength;
			DimensionText = dimensionText;
			DimensionStyle = dimensionStyle;
		}

		public Point3d Center { get; set; }
		public Point3d ChordPoint { get; set; }
		public double LeaderLength { get; set; }

		public override double Measurement => Center.DistanceTo(ChordPoint);

		public override void TransformBy(Matrix3d transform)
		{
			Center = Center.TransformBy(transform);
			ChordPoint = ChordPoint.TransformBy(transform);
		}
	}
}
