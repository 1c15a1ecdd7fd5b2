// Stands in for the drawing toolkit's 2D ray (Teigha.Geometry.Ray2d): from its point on, along its direction.
namespace Teigha.Geometry
{
	public class Ray2d : LinearEntity2d
	{
		public Ray2d() : base(Point2d.Origin, Vector2d.XAxis)
		{
		}

		public Ray2d(Point2d point1, Point2d point2) : base(point1, point2 - point1)
		{
		}

		public Ray2d(Point2d point, Vector2d direction) : base(point, direction)
		{
		}

		internal override Interval NaturalInterval => new Interval(0, double.MaxValue, 1e-12);

		public void Set(Point2d point, Vector2d direction)
		{
			SetLine(point, direction);
		}
	}
}
