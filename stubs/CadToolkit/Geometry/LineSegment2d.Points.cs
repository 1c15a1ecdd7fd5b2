// Stands in for the drawing toolkit's 2D line segment (Teigha.Geometry.LineSegment2d): made from a point and a vector, lengths and points along it, and its bisector.
namespace Teigha.Geometry
{
	public partial class LineSegment2d
	{
		public void Set(Point2d point, Vector2d vector)
		{
			SetLine(point, vector);
		}

		/// <summary>The length between the two parameters (0 at the start, 1 at the end).</summary>
		public double GetSegmentLength(double fromParameter, double toParameter)
		{
			return System.Math.Abs(toParameter - fromParameter) * Length;
		}

		public double GetSegmentLength(double fromParameter, double toParameter, Tolerance tolerance)
		{
			return GetSegmentLength(fromParameter, toParameter);
		}

		/// <summary>The point start + t * (end - start).</summary>
		public Point2d BaryComb(double blendCoefficient)
		{
			return PointAt(blendCoefficient);
		}

		/// <summary>The line through the midpoint, square to the segment.</summary>
		public Line2d GetBisector()
		{
			return GetPerpendicularLine(MidPoint);
		}
	}
}
