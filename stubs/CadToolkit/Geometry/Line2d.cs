// Stands in for the drawing toolkit's unbounded 2D line (Teigha.Geometry.Line2d).
namespace Teigha.Geometry
{
	public class Line2d : LinearEntity2d
	{
		public Line2d() : base(Point2d.Origin, Vector2d.XAxis)
		{
		}

		public Line2d(Point2d point1, Point2d point2) : base(point1, point2 - point1)
		{
		}

		public Line2d(Point2d point, Vector2d direction) : base(point, direction)
		{
		}

		internal override Interval NaturalInterval => new Interval(1e-12);

		public void Set(Point2d point1, Point2d point2)
		{
			SetLine(point1, point2 - point1);
		}

		public void Set(Point2d point, Vector2d direction)
		{
			SetLine(point, direction);
		}

		/// <summary>The same line with its direction the other way.</summary>
		public override Curve2d GetReverseParameterCurve()
		{
			return new Line2d(PointOnLine, -Direction);
		}
	}
}
