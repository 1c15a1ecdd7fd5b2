// Stands in for the drawing toolkit's 2D scale (Teigha.Geometry.Scale2d): a factor along each axis.
using System;
using System.Globalization;

namespace Teigha.Geometry
{
	public struct Scale2d
	{
		public Scale2d(double factor) : this(factor, factor)
		{
		}

		public Scale2d(double factorX, double factorY)
		{
			X = factorX;
			Y = factorY;
		}

		public double X { get; }
		public double Y { get; }

		public override string ToString()
		{
			return String.Format(CultureInfo.InvariantCulture, "({0},{1})", X, Y);
		}
	}
}
