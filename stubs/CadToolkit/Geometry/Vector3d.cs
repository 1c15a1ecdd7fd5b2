// Stands in for the toolkit's 3D vector (Teigha.Geometry.Vector3d): the members its callers use beside Geometry.cs.
using System;

namespace Teigha.Geometry
{
	public partial struct Vector3d
	{
		/// <summary>The angle of the vector, projected on the plane, from the plane's X axis about its normal (0 to 2π).</summary>
		public double AngleOnPlane(Plane plane)
		{
			Axes(plane.Normal, out Vector3d xAxis, out Vector3d yAxis);
			double angle = Math.Atan2(Dot(yAxis), Dot(xAxis));
			return angle < 0 ? angle + 2 * Math.PI : angle;
		}

		internal double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

		internal Vector3d Normal()
		{
			return this * (1 / Length);
		}

		internal double Dot(Vector3d other)
		{
			return X * other.X + Y * other.Y + Z * other.Z;
		}

		internal Vector3d Cross(Vector3d other)
		{
			return new Vector3d(Y * other.Z - Z * other.Y, Z * other.X - X * other.Z, X * other.Y - Y * other.X);
		}

		public static Vector3d operator *(Vector3d vector, double factor)
		{
			return new Vector3d(vector.X * factor, vector.Y * factor, vector.Z * factor);
		}

		public static Vector3d operator +(Vector3d a, Vector3d b)
		{
			return new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
		}

		public static Vector3d operator -(Vector3d a, Vector3d b)
		{
			return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		}

		/// <summary>
		/// The X and Y axes of the plane with this normal, by the arbitrary axis rule of drawing files:
		/// X is the world Y axis (or Z, when the normal is far from Z) crossed with the normal.
		/// </summary>
		internal static void Axes(Vector3d normal, out Vector3d xAxis, out Vector3d yAxis)
		{
			normal = normal.Normal();
			Vector3d world = Math.Abs(normal.X) < 1.0 / 64 && Math.Abs(normal.Y) < 1.0 / 64 ? new Vector3d(0, 1, 0) : ZAxis;
			xAxis = world.Cross(normal).Normal();
			yAxis = normal.Cross(xAxis).Normal();
		}

		public static bool operator ==(Vector3d a, Vector3d b)
		{
			return a.X == b.X && a.Y == b.Y && a.Z == b.Z;
		}

		public static bool operator !=(Vector3d a, Vector3d b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Vector3d other && this == other;
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ Y.GetHashCode() * 31 ^ Z.GetHashCode() * 961;
		}
	}
}
