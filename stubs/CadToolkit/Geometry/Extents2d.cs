// Stands in for the drawing toolkit's 2D extents (Teigha.Geometry.Extents2d): the corners of a box.
namespace Teigha.Geometry
{
	public struct Extents2d
	{
		public Extents2d(Point2d min, Point2d max)
		{
			MinPoint = min;
			MaxPoint = max;
		}

		public Extents2d(double minX, double minY, double maxX, double maxY) : this(new Point2d(minX, minY), new Point2d(maxX, maxY))
		{
		}

		public Point2d MinPoint { get; }
		public Point2d MaxPoint { get; }

		public override string ToString()
		{
			return "(" + MinPoint + "," + MaxPoint + ")";
		}
	}
}
