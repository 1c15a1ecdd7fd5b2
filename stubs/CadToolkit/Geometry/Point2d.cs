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
	}
}
