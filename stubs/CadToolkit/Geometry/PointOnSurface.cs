// Stands in for the drawing toolkit's point on a surface (Teigha.Geometry.PointOnSurface).
namespace Teigha.Geometry
{
	public class PointOnSurface : Entity3d
	{
		public PointOnSurface(Surface surface, Point2d parameter)
		{
			Surface = surface;
			Parameter = parameter;
		}

		public Surface Surface { get; }
		public Point2d Parameter { get; }

		public Point3d GetPoint()
		{
			return Surface.EvaluatePoint(Parameter);
		}

		public Point3d GetPoint(Point2d parameter)
		{
			return Surface.EvaluatePoint(parameter);
		}
	}
}
