// Stands in for the toolkit's diametric dimension (Teigha.DatabaseServices.DiametricDimension).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Measures the diameter from ChordPoint to FarChordPoint, with its text LeaderLength beyond the chord point.</summary>
	public class DiametricDimension : Dimension
	{
		public DiametricDimension()
		{
		}

		public DiametricDimension(Point3d chordPoint, Point3d farChordPoint, double leaderLength, string dimensionText, ObjectId dimensionStyle)
		{
			ChordPoint = chordPoint;
			FarChordPoint = farChordPoint;
			LeaderLength = leaderLength;
			DimensionText = dimensionText;
			DimensionStyle = dimensionStyle;
		}

		public Point3d ChordPoint { get; set; }
		public Point3d FarChordPoint { get; set; }
		public double LeaderLength { get; set; }

		public override double Measurement => ChordPoint.DistanceTo(FarChordPoint);

		public override void TransformBy(Matrix3d transform)
		{
			ChordPoint = ChordPoint.TransformBy(transform);
			FarChordPoint = FarChordPoint.TransformBy(transform);
		}
	}
}
