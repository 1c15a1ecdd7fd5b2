// Stands in for the toolkit's 2D vector (Teigha.Geometry.Vector2d).
using System;
using System.Globalization;

namespace Teigha.Geometry
{
	public struct Vector2d
	{
		public Vector2d(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; }
		public double Y { get; }

		public static bool operator ==(Vector2d a, Vector2d b)
		{
			return a.X == b.X && a.Y == b.Y;
		}

		public static bool operator !=(Vector2d a, Vector2d b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Vector2d other && this == other;
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ Y.GetHashCode() * 31;
		}

		public override string ToString()
		{
			return String.Format(CultureInfo.InvariantCulture, "({0},{1})", X, Y);
		}
	}
}
