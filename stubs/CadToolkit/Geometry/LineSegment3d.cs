// Stands in for the drawing toolkit's 3D line segment (Teigha.Geometry.LineSegment3d): parameter 0 at the start, 1 at the end.
namespace Teigha.Geometry
{
	public partial class LineSegment3d : LinearEntity3d
	{
		public LineSegment3d() : base(Point3d.Origin, Vector3d.XAxis)
		{
		}

		public LineSegment3d(Point3d point1, Point3d point2) : base(point1, point2 - point1)
		{
		}

		public double Length => Direction.Length;
		public Point3d MidPoint => PointAt(0.5);

		public void Set(Point3d point1, Point3d point2)
		{
			SetLine(point1, point2 - point1);
		}
	}
}
