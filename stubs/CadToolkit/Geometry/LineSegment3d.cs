// Stands in for the toolkit's line segment (Teigha.Geometry.LineSegment3d).
namespace Teigha.Geometry
{
	public class LineSegment3d
	{
		public LineSegment3d(Point3d startPoint, Point3d endPoint)
		{
			StartPoint = startPoint;
			EndPoint = endPoint;
		}

		public Point3d StartPoint { get; }
		public Point3d EndPoint { get; }
	}
}
