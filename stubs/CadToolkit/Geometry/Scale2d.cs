// Stands in for the toolkit's 2D scale (Teigha.Geometry.Scale2d): a factor along each axis.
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

		public double this[int index] => ToArray()[index];

		/// <summary>A new array each time.</summary>
		public double[] ToArray()
		{
			return new[] { X, Y };
		}

		public Scale2d Inverse()
		{
			return new Scale2d(1 / X, 1 / Y);
		}

		public Scale2d MultiplyBy(double factor)
		{
			return new Scale2d(X * factor, Y * factor);
		}

		public Scale2d PostMultiplyBy(Scale2d rightSide)
		{
			return new Scale2d(X * rightSide.X, Y * rightSide.Y);
		}

		public Scale2d PreMultiplyBy(Scale2d leftSide)
		{
			return leftSide.PostMultiplyBy(this);
		}

		public static bool operator ==(Scale2d a, Scale2d b)
		{
			return a.X == b.X && a.Y == b.Y;
		}

		public static bool operator !=(Scale2d a, Scale2d b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Scale2d other && this == other;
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
