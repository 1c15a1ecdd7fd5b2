// Stands in for the toolkit's 3D point (Teigha.Geometry.Point3d): the origin, its vector, its transform and moving back by a vector, beside Point3d.cs.
namespace Teigha.Geometry
{
	public partial struct Point3d
	{
		public static Point3d Origin => new Point3d(0, 0, 0);

		public Vector3d GetAsVector()
		{
			return new Vector3d(X, Y, Z);
		}

		public Point3d TransformBy(Matrix3d leftSide)
		{
			return leftSide.Apply(this);
		}

		public static Point3d operator -(Point3d point, Vector3d vector)
		{
			return new Point3d(point.X - vector.X, point.Y - vector.Y, point.Z - vector.Z);
		}
	}
}
