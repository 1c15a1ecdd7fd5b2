// Stands in for the drawing toolkit's 3D point (Teigha.Geometry.Point3d): arithmetic, comparison within tolerance, transforms.
using System;

namespace Teigha.Geometry
{
	public partial struct Point3d
	{
		public static Point3d Origin => new Point3d(0, 0, 0);

		public Vector3d GetVectorTo(Point3d point)
		{
			return point - this;
		}

		public Vector3d GetAsVector()
		{
			return new Vector3d(X, Y, Z);
		}

		public Point2d Convert2d(Plane plane)
		{
			Point3d local = TransformBy(Matrix3d.WorldToPlane(plane));
			return new Point2d(local.X, local.Y);
		}

		public Point3d Add(Vector3d vector)
		{
			return this + vector;
		}

		public Point3d Subtract(Vector3d vector)
		{
			return this - vector;
		}

		public Point3d TransformBy(Matrix3d matrix)
		{
			return matrix.Apply(this);
		}

		public bool IsEqualTo(Point3d point)
		{
			return IsEqualTo(point, Tolerance.Global);
		}

		public bool IsEqualTo(Point3d point, Tolerance tolerance)
		{
			return DistanceTo(point) <= tolerance.EqualPoint;
		}

		public static Point3d operator +(Point3d point, Vector3d vector)
		{
			return new Point3d(point.X + vector.X, point.Y + vector.Y, point.Z + vector.Z);
		}

		public static Point3d operator -(Point3d point, Vector3d vector)
		{
			return new Point3d(point.X - vector.X, point.Y - vector.Y, point.Z - vector.Z);
		}

		public static Vector3d operator -(Point3d a, Point3d b)
		{
			return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		}

		public static Point3d operator *(Matrix3d matrix, Point3d point)
		{
			return matrix.Apply(point);
		}

		public static bool operator ==(Point3d a, Point3d b)
		{
			return a.IsEqualTo(b);
		}

		public static bool operator !=(Point3d a, Point3d b)
		{
			return !a.IsEqualTo(b);
		}

		public override bool Equals(object obj)
		{
			return obj is Point3d point && this == point;
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
		}
	}
}
