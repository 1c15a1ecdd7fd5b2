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

		public static Point2d operator +(Point2d point, Vector2d vector)
		{
			return new Point2d(point.X + vector.X, point.Y + vector.Y);
		}

		public override string ToString()
		{
			return String.Format(CultureInfo.InvariantCulture, "({0},{1})", X, Y);
		}
	}
}
