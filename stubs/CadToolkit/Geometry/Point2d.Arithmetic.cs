// Stands in for the drawing toolkit's 2D point (Teigha.Geometry.Point2d): arithmetic, transforms and its coordinates as an array.
using System;

namespace Teigha.Geometry
{
	public partial struct Point2d
	{
		public Point2d(double[] xy) : this(xy[0], xy[1])
		{
		}

		public double get_Coordinate(int index)
		{
			return ToArray()[index];
		}

		/// <summary>A new array each time.</summary>
		public double[] ToArray()
		{
			return new[] { X, Y };
		}

		public double GetDistanceTo(Point2d point)
		{
			return DistanceTo(point);
		}

		public Point2d Add(Vector2d vector)
		{
			return this + vector;
		}

		public Point2d Subtract(Vector2d vector)
		{
			return this - vector;
		}

		public Point2d MultiplyBy(double factor)
		{
			return new Point2d(X * factor, Y * factor);
		}

		public Point2d DivideBy(double divisor)
		{
			return new Point2d(X / divisor, Y / divisor);
		}

		public Point2d TransformBy(Matrix2d matrix)
		{
			return matrix.Apply(this);
		}

		/// <summary>Turns the point by the angle (radians, counter-clockwise) about the center.</summary>
		public Point2d RotateBy(double angle, Point2d wrtPoint)
		{
			return wrtPoint + (this - wrtPoint).RotateBy(angle);
		}

		public Point2d ScaleBy(double scaleFactor, Point2d wrtPoint)
		{
			return wrtPoint + (this - wrtPoint) * scaleFactor;
		}

		/// <summary>The point's reflection in the line.</summary>
		public Point2d Mirror(Line2d line)
		{
			return line.PointOnLine + (this - line.PointOnLine).Mirror(line.Direction);
		}

		public static Point2d operator *(Point2d point, double factor)
		{
			return point.MultiplyBy(factor);
		}

		public static Point2d operator *(double factor, Point2d point)
		{
			return point.MultiplyBy(factor);
		}

		public static Point2d operator *(Matrix2d matrix, Point2d point)
		{
			return matrix.Apply(point);
		}

		public static Point2d operator /(Point2d point, double divisor)
		{
			return point.DivideBy(divisor);
		}
	}
}
