// Stands in for the toolkit's spatial clip volume (Teigha.DatabaseServices.Filters.SpatialFilterVolume).
using Teigha.Geometry;

namespace Teigha.DatabaseServices.Filters
{
	public class SpatialFilterVolume
	{
		public SpatialFilterVolume(Point3d fromPoint, Point3d toPoint, Vector3d upDirection, Vector2d viewField)
		{
			FromPoint = fromPoint;
			ToPoint = toPoint;
			UpDirection = upDirection;
			ViewField = viewField;
		}

		public Point3d FromPoint { get; }
		public Point3d ToPoint { get; }
		public Vector3d UpDirection { get; }
		public Vector2d ViewField { get; }
	}
}
