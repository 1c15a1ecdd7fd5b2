// Stands in for the drawing toolkit's 3D rectangle (Teigha.Geometry.Rectangle3d): four corners.
namespace Teigha.Geometry
{
	public struct Rectangle3d
	{
		public Rectangle3d(Point3d upperLeft, Point3d upperRight, Point3d lowerLeft, Point3d lowerRight)
		{
			UpperLeft = upperLeft;
			UpperRight = upperRight;
			LowerLeft = lowerLeft;
			LowerRight = lowerRight;
		}

		public Point3d UpperLeft { get; }
		public Point3d UpperRight { get; }
		public Point3d LowerLeft { get; }
		public Point3d LowerRight { get; }

		public override string ToString()
		{
			return "(" + UpperLeft + "," + UpperRight + "," + LowerLeft + "," + LowerRight + ")";
		}
	}
}
