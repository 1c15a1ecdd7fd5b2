// Stands in for the drawing toolkit's 2D point (Teigha.Geometry.Point2d).
using System;
using System.Globalization;

namespace Teigha.Geometry
{
	public partial struct Point2d
	{
		public Point2d(double x, double y)
		{
			X = x;
			Y = y;
		}

		public static Point2d Origin => new Point2d(0, 0);

		public double X { get; }
		public double Y { get; }

		public double DistanceTo(Point2d point)
		{
			return (point - this).Length;
		}

		public Vector2d GetVectorTo(Point2d point)
		{
			return point - this;
		}

		public Vector2d GetAsVector()
		{
			return new Vector2d(X, Y);
		}

		public bool IsEqualTo(Point2d point)
		{
			return IsEqualTo(point, Tolerance.Global);
		}

		public bool IsEqualTo(Point2d point, Tolerance tolerance)
		{
			return DistanceTo(point) <= tolerance.EqualPoint;
		}

		public static Point2d operator +(Point2d point, Vector2d vector)
		{
			return new Point2d(point.X + vector.X, point.Y + vector.Y);
		}

		public static Point2d operator -(Point2d point, Vector2d vector)
		{
			return new Point2d(point.X - vector.X, point.Y - vector.Y);
		}

		public static Vector2d operator -(Point2d a, Point2d b)
		{
			return new Vector2d(a.X - b.X, a.Y - b.Y);
		}

		public static bool operator ==(Point2d a, Point2d b)
		{
			return a.IsEqualTo(b);
		}

		public static bool operator !=(Point2d a, Point2d b)
		{
			return !a.IsEqualTo(b);
		}

		public override bool Equals(object obj)
		{
			return obj is Point2d point && this == point;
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
