// Stands in for the toolkit's 3D point (Teigha.Geometry.Point3d): the origin, the vector to another point, and equality.
namespace Teigha.Geometry
{
	public partial struct Point3d
	{
		public static Point3d Origin => new Point3d(0, 0, 0);

		public Vector3d GetVectorTo(Point3d point)
		{
			return point - this;
		}

		public static bool operator ==(Point3d a, Point3d b)
		{
			return a.X == b.X && a.Y == b.Y && a.Z == b.Z;
		}

		public static bool operator !=(Point3d a, Point3d b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Point3d other && this == other;
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
		}
	}
}
