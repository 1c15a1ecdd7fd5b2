// Stands in for the toolkit's 2D box (Teigha.DatabaseServices.Extents2d): its lower-left and upper-right corners.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public struct Extents2d
	{
		public Extents2d(double minX, double minY, double maxX, double maxY)
		{
			MinPoint = new Point2d(minX, minY);
			MaxPoint = new Point2d(maxX, maxY);
		}

		public Point2d MinPoint { get; }
		public Point2d MaxPoint { get; }
	}
}
