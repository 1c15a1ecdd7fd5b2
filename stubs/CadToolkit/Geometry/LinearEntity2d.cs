// Stands in for the drawing toolkit's straight 2D curves (Teigha.Geometry.LinearEntity2d): a point and a direction.
using System;
using System.Collections.Generic;

namespace Teigha.Geometry
{
	/// <summary>The points PointOnLine + t * Direction for t in the curve's interval.</summary>
	public abstract partial class LinearEntity2d : Curve2d
	{
		protected LinearEntity2d(Point2d point, Vector2d direction)
		{
			PointOnLine = point;
			Direction = direction;
		}

		public Point2d PointOnLine { get; private set; }
		public Vector2d Direction { get; private set; }

		internal void SetLine(Point2d point, Vector2d direction)
		{
			PointOnLine = point;
			Direction = direction;
		}

		internal override Point2d PointAt(double parameter)
		{
			return PointOnLine + Direction * parameter;
		}

		/// <summary>Exact for a straight curve: the foot of the perpendicular, kept within the interval.</summary>
		public override double GetParameterOf(Point2d point)
		{
			double lengthSquared = Direction.DotProduct(Direction);
			double t = lengthSquared == 0 ? 0 : (point - PointOnLine).DotProduct(Direction) / lengthSquared;
			Interval range = GetInterval();
			if (range.IsBoundedBelow && t < range.LowerBound)
				t = range.LowerBound;
			if (range.IsBoundedAbove && t > range.UpperBound)
				t = range.UpperBound;
			return t;
		}

		public override Entity2d TransformBy(Matrix2d transform)
		{
			SetLine(transform.Apply(PointOnLine), transform.Apply(Direction));
			return this;
		}

		/// <summary>The unbounded line this one lies on.</summary>
		public Line2d GetLine()
		{
			return new Line2d(PointOnLine, Direction);
		}

		public Line2d GetPerpendicularLine(Point2d point)
		{
			return new Line2d(point, new Vector2d(-Direction.Y, Direction.X));
		}

		static double Cross(Vector2d a, Vector2d b)
		{
			return a.X * b.Y - a.Y * b.X;
		}

		public bool IsParallelTo(LinearEntity2d line)
		{
			return IsParallelTo(line, Tolerance.Global);
		}

		public bool IsParallelTo(LinearEntity2d line, Tolerance tolerance)
		{
			return Math.Abs(Cross(Direction.GetNormal(), line.Direction.GetNormal())) <= tolerance.EqualVector;
		}

		public bool IsPerpendicularTo(LinearEntity2d line)
		{
			return IsPerpendicularTo(line, Tolerance.Global);
		}

		public bool IsPerpendicularTo(LinearEntity2d line, Tolerance tolerance)
		{
			return Math.Abs(Direction.GetNormal().DotProduct(line.Direction.GetNormal())) <= tolerance.EqualVector;
		}

		public bool IsColinearTo(LinearEntity2d line)
		{
			return IsColinearTo(line, Tolerance.Global);
		}

		public bool IsColinearTo(LinearEntity2d line, Tolerance tolerance)
		{
			return IsParallelTo(line, tolerance) && GetLine().IsOn(line.PointOnLine, tolerance);
		}

		public Point2d[] IntersectWith(LinearEntity2d line)
		{
			return IntersectWith(line, Tolerance.Global);
		}

		/// <summary>The point where the two cross, when it lies within both; none for parallel ones.</summary>
		public Point2d[] IntersectWith(LinearEntity2d line, Tolerance tolerance)
		{
			double denominator = Cross(Direction, line.Direction);
			if (Math.Abs(denominator) <= tolerance.EqualVector * Direction.Length * line.Direction.Length)
				return null;
			Vector2d between = line.PointOnLine - PointOnLine;
			double t = Cross(between, line.Direction) / denominator, u = Cross(between, Direction) / denominator;
			if (!IsOn(t) || !line.IsOn(u))
				return null;
			return new[] { PointAt(t) };
		}

		/// <summary>The points where this line crosses the circle about the center (within the interval).</summary>
		internal List<double> CircleParameters(Point2d center, double radius)
		{
			Vector2d f = PointOnLine - center;
			double a = Direction.DotProduct(Direction), b = 2 * f.DotProduct(Direction), c = f.DotProduct(f) - radius * radius;
			double discriminant = b * b - 4 * a * c;
			var parameters = new List<double>();
			if (a == 0 || discriminant < 0)
				return parameters;
			double root = Math.Sqrt(discriminant);
			foreach (double t in root == 0 ? new[] { -b / (2 * a) } : new[] { (-b - root) / (2 * a), (-b + root) / (2 * a) })
				if (IsOn(t))
					parameters.Add(t);
			return parameters;
		}
	}
}
