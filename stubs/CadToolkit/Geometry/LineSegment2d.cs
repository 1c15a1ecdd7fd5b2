// Stands in for the drawing toolkit's 2D line segment (Teigha.Geometry.LineSegment2d): parameter 0 at the start, 1 at the end.
namespace Teigha.Geometry
{
	public partial class LineSegment2d : LinearEntity2d
	{
		public LineSegment2d() : base(Point2d.Origin, Vector2d.XAxis)
		{
		}

		public LineSegment2d(Point2d point1, Point2d point2) : base(point1, point2 - point1)
		{
		}

		public LineSegment2d(Point2d point, Vector2d vector) : base(point, vector)
		{
		}

		public double Length => Direction.Length;
		public Point2d MidPoint => PointAt(0.5);

		public void Set(Point2d point1, Point2d point2)
		{
			SetLine(point1, point2 - point1);
		}
	}
}
