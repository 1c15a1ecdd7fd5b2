// Stands in for the drawing toolkit's unbounded 2D line (Teigha.Geometry.Line2d).
namespace Teigha.Geometry
{
	public class Line2d : Curve2d
	{
		public Line2d(Point2d point1, Point2d point2)
		{
			PointOnLine = point1;
			Direction = point2 - point1;
		}

		public Point2d PointOnLine { get; }
		public Vector2d Direction { get; }

		internal override Interval NaturalInterval => new Interval(1e-12);

		internal override Point2d PointAt(double parameter)
		{
			return PointOnLine + Direction * parameter;
		}
	}
}
