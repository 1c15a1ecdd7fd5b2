// Stands in for the drawing toolkit's 2D vector (Teigha.Geometry.Vector2d).
using System;
using System.Globalization;

namespace Teigha.Geometry
{
	public partial struct Vector2d
	{
		public Vector2d(double x, double y)
		{
			X = x;
			Y = y;
		}

		public static Vector2d XAxis => new Vector2d(1, 0);
		public static Vector2d YAxis => new Vector2d(0, 1);

		public double X { get; }
		public double Y { get; }
		public double Length => Math.Sqrt(X * X + Y * Y);

		/// <summary>The angle from the X axis, from 0 up to 2 pi.</summary>
		public double Angle
		{
			get
			{
				double angle = Math.Atan2(Y, X);
				return angle < 0 ? angle + 2 * Math.PI : angle;
			}
		}

		public Vector2d GetNormal()
		{
			double length = Length;
			// Only an exactly zero length keeps the vector unchanged in this stub. The toolkit
			// also returns it unchanged when it is shorter than the global EqualVector tolerance.
			return length == 0 ? this : new Vector2d(X / length, Y / length);
		}

		public double DotProduct(Vector2d vector)
		{
			return X * vector.X + Y * vector.Y;
		}

		public bool IsEqualTo(Vector2d vector)
		{
			return IsEqualTo(vector, Tolerance.Global);
		}

		public bool IsEqualTo(Vector2d vector, Tolerance tolerance)
		{
			return (this - vector).Length <= tolerance.EqualVector;
		}

		public static Vector2d operator +(Vector2d a, Vector2d b)
		{
			return new Vector2d(a.X + b.X, a.Y + b.Y);
		}

		public static Vector2d operator -(Vector2d a, Vector2d b)
		{
			return new Vector2d(a.X - b.X, a.Y - b.Y);
		}

		public static Vector2d operator -(Vector2d vector)
		{
			return new Vector2d(-vector.X, -vector.Y);
		}

		public static Vector2d operator *(Vector2d vector, double factor)
		{
			return new Vector2d(vector.X * factor, vector.Y * factor);
		}

		public static Vector2d operator *(double factor, Vector2d vector)
		{
			return vector * factor;
		}

		public static bool operator ==(Vector2d a, Vector2d b)
		{
			return a.IsEqualTo(b);
		}

		public static bool operator !=(Vector2d a, Vector2d b)
		{
			return !a.IsEqualTo(b);
		}

		public override bool Equals(object obj)
		{
			return obj is Vector2d vector && this == vector;
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ Y.GetHashCode();
		}

		public override string ToString()
		{
			return String.Format(CultureInfo.InvariantCulture, "({0},{1})", X, Y);
		}
	}
}
