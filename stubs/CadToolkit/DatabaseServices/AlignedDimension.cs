// Stands in for the toolkit's aligned dimension (Teigha.DatabaseServices.AlignedDimension).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Measures the straight distance between its two points.</summary>
	public class AlignedDimension : Dimension
	{
		public AlignedDimension()
		{
		}

		public AlignedDimension(Point3d xLine1Point, Point3d xLine2Point, Point3d dimLinePoint, string dimText, ObjectId dimStyle)
		{
			XLine1Point = xLine1Point;
			XLine2Point = xLine2Point;
			DimLinePoint = dimLinePoint;
			DimensionText = dimText;
			DimensionStyle = dimStyle;
		}

		public Point3d XLine1Point { get; set; }
		public Point3d XLine2Point { get; set; }
		public Point3d DimLinePoint { get; set; }

		public override double Measurement => XLine1Point.DistanceTo(XLine2Point);

		public override void TransformBy(Matrix3d transform)
		{
			XLine1Point = XLine1Point.TransformBy(transform);
			XLine2Point = XLine2Point.TransformBy(transform);
			DimLinePoint = DimLinePoint.TransformBy(transform);
		}
	}
}
