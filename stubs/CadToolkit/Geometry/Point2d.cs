// Stands in for the toolkit's 2D point (Teigha.Geometry.Point2d).
using System;
using System.Globalization;

namespace Teigha.Geometry
{
	public struct Point2d
	{
		public Point2d(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; }
		public double Y { get; }

		public override string ToString()
		{
			return String.Format(CultureInfo.InvariantCulture, "({0},{1})", X, Y);
		}

		public static bool operator ==(Point2d a, Point2d b)
		{
			return a.X == b.X && a.Y == b.Y;
		}

		public static bool operator !=(Point2d a, Point2d b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Point2d other && this == other;
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ Y.GetHashCode() * 31;
		}
	}
}
