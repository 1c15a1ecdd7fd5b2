// Stands in for the drawing toolkit's 3D vector (Teigha.Geometry.Vector3d): arithmetic, comparison within tolerance, transforms.
using System;

namespace Teigha.Geometry
{
	public partial struct Vector3d
	{
		public static Vector3d XAxis => new Vector3d(1, 0, 0);
		public static Vector3d YAxis => new Vector3d(0, 1, 0);

		public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

		public Vector3d GetNormal()
		{
			double length = Length;
			return length == 0 ? this : new Vector3d(X / length, Y / length, Z / length);
		}

		public Vector3d Negate()
		{
			return -this;
		}

		public double DotProduct(Vector3d vector)
		{
			return X * vector.X + Y * vector.Y + Z * vector.Z;
		}

		public Vector3d CrossProduct(Vector3d vector)
		{
			return new Vector3d(Y * vector.Z - Z * vector.Y, Z * vector.X - X * vector.Z, X * vector.Y - Y * vector.X);
		}

		/// <summary>The angle to the vector, from 0 to pi.</summary>
		public double GetAngleTo(Vector3d vector)
		{
			double lengths = Length * vector.Length;
			return lengths == 0 ? 0 : Math.Acos(Math.Max(-1, Math.Min(1, DotProduct(vector) / lengths)));
		}

		/// <summary>A unit vector perpendicular to this one.</summary>
		public Vector3d GetPerpendicularVector()
		{
			Vector3d axis = Math.Abs(X) < 1.0 / 64 && Math.Abs(Y) < 1.0 / 64 ? YAxis : ZAxis;
			return axis.CrossProduct(this).GetNormal();
		}

		public bool IsParallelTo(Vector3d vector)
		{
			return IsParallelTo(vector, Tolerance.Global);
		}

		public bool IsParallelTo(Vector3d vector, Tolerance tolerance)
		{
			return GetNormal().CrossProduct(vector.GetNormal()).Length <= tolerance.EqualVector;
		}

		public bool IsPerpendicularTo(Vector3d vector)
		{
			return Math.Abs(GetNormal().DotProduct(vector.GetNormal())) <= Tolerance.Global.EqualVector;
		}

		public bool IsZeroLength()
		{
			return Length <= Tolerance.Global.EqualVector;
		}

		public Vector3d TransformBy(Matrix3d matrix)
		{
			return matrix.Apply(this);
		}

		public bool IsEqualTo(Vector3d vector)
		{
			return IsEqualTo(vector, Tolerance.Global);
		}

		public bool IsEqualTo(Vector3d vector, Tolerance tolerance)
		{
			return (this - vector).Length <= tolerance.EqualVector;
		}

		public static Vector3d operator +(Vector3d a, Vector3d b)
		{
			return new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
		}

		public static Vector3d operator -(Vector3d a, Vector3d b)
		{
			return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		}

		public static Vector3d operator -(Vector3d vector)
		{
			return new Vector3d(-vector.X, -vector.Y, -vector.Z);
		}

		public static Vector3d operator *(Vector3d vector, double factor)
		{
			return new Vector3d(vector.X * factor, vector.Y * factor, vector.Z * factor);
		}

		public static Vector3d operator *(double factor, Vector3d vector)
		{
			return vector * factor;
		}

		public static Vector3d operator /(Vector3d vector, double divisor)
		{
			return new Vector3d(vector.X / divisor, vector.Y / divisor, vector.Z / divisor);
		}

		public static bool operator ==(Vector3d a, Vector3d b)
		{
			return a.IsEqualTo(b);
		}

		public static bool operator !=(Vector3d a, Vector3d b)
		{
			return !a.IsEqualTo(b);
		}

		public override bool Equals(object obj)
		{
			return obj is Vector3d vector && this == vector;
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
		}

		/// <summary>The angle of the vector, projected on the plane, from the plane's X axis about its normal (0 to 2π).</summary>
		public double AngleOnPlane(Plane plane)
		{
			Axes(plane.Normal, out Vector3d xAxis, out Vector3d yAxis);
			double angle = Math.Atan2(DotProduct(yAxis), DotProduct(xAxis));
			return angle < 0 ? angle + 2 * Math.PI : angle;
		}

		/// <summary>
		/// The X and Y axes of the plane with this normal, by the arbitrary axis rule of drawing files:
		/// X is the world Y axis (or Z, when the normal is far from Z) crossed with the normal.
		/// </summary>
		internal static void Axes(Vector3d normal, out Vector3d xAxis, out Vector3d yAxis)
		{
			normal = normal.GetNormal();
			xAxis = normal.GetPerpendicularVector();
			yAxis = normal.CrossProduct(xAxis).GetNormal();
		}
	}
}
