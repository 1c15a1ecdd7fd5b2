// Stands in for the toolkit's 3D point (Teigha.Geometry.Point3d): the members its callers use beside Geometry.cs.
namespace Teigha.Geometry
{
	public partial struct Point3d
	{
		public static Vector3d operator -(Point3d a, Point3d b)
		{
			return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		}

		public static Point3d operator +(Point3d point, Vector3d vector)
		{
			return new Point3d(point.X + vector.X, point.Y + vector.Y, point.Z + vector.Z);
		}

		public bool IsEqualTo(Point3d point)
		{
			return IsEqualTo(point, Tolerance.Global);
		}

		public bool IsEqualTo(Point3d point, Tolerance tolerance)
		{
			return DistanceTo(point) <= tolerance.EqualPoint;
		}

		public Point3d TransformBy(Matrix3d matrix)
		{
			return matrix.Transform(this);
		}
	}
}
