// Stands in for the drawing toolkit's unbounded 3D line (Teigha.Geometry.Line3d): its direction is kept as a unit vector.
namespace Teigha.Geometry
{
	public class Line3d : LinearEntity3d
	{
		public Line3d() : base(Point3d.Origin, Vector3d.XAxis)
		{
		}

		public Line3d(Point3d point, Vector3d direction) : base(point, direction.GetNormal())
		{
		}

		public Line3d(Point3d point1, Point3d point2) : base(point1, (point2 - point1).GetNormal())
		{
		}

		internal override Interval NaturalInterval => new Interval(1e-12);

		public void Set(Point3d point1, Point3d point2)
		{
			SetLine(point1, (point2 - point1).GetNormal());
		}

		public void Set(Point3d point, Vector3d direction)
		{
			SetLine(point, direction.GetNormal());
		}
	}
}
