// Stands in for the drawing toolkit's 3D ray (Teigha.Geometry.Ray3d): from its point on, one way.
namespace Teigha.Geometry
{
	public class Ray3d : LinearEntity3d
	{
		public Ray3d() : base(Point3d.Origin, Vector3d.XAxis)
		{
		}

		public Ray3d(Point3d point, Vector3d direction) : base(point, direction)
		{
		}

		public Ray3d(Point3d point1, Point3d point2) : base(point1, point2 - point1)
		{
		}

		internal override Interval NaturalInterval => new Interval(0, double.MaxValue, 1e-12);
	}
}
