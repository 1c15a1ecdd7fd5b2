// Stands in for the drawing toolkit's straight 3D curves (Teigha.Geometry.LinearEntity3d): a point and a direction.
namespace Teigha.Geometry
{
	public abstract partial class LinearEntity3d : Curve3d
	{
		protected LinearEntity3d(Point3d point, Vector3d direction)
		{
			PointOnLine = point;
			Direction = direction;
		}

		public Point3d PointOnLine { get; private set; }
		public Vector3d Direction { get; private set; }

		internal void SetLine(Point3d point, Vector3d direction)
		{
			PointOnLine = point;
			Direction = direction;
		}

		internal override Point3d PointAt(double parameter)
		{
			return PointOnLine + Direction * parameter;
		}

		/// <summary>Exact for a straight curve: the foot of the perpendicular, kept within the interval.</summary>
		public override double GetParameterOf(Point3d point)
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

		public bool IsParallelTo(LinearEntity3d line)
		{
			return Direction.IsParallelTo(line.Direction);
		}

		public bool IsColinearTo(LinearEntity3d line)
		{
			return IsParallelTo(line) && new Line3d(PointOnLine, Direction).IsOn(line.PointOnLine);
		}

		/// <summary>The stretch two collinear pieces share, as a segment; null when they share none.</summary>
		public LinearEntity3d Overlap(LinearEntity3d line)
		{
			if (!IsColinearTo(line))
				return null;
			Vector3d d = Direction.GetNormal();
			double a0 = Lower(this, d), a1 = Upper(this, d), b0 = Lower(line, d), b1 = Upper(line, d);
			double from = System.Math.Max(a0, b0), to = System.Math.Min(a1, b1);
			if (from > to + Tolerance.Global.EqualPoint)
				return null;
			Point3d origin = PointOnLine;
			return new LineSegment3d(origin + d * from, origin + d * to);
		}

		double Lower(LinearEntity3d line, Vector3d d)
		{
			Interval range = line.GetInterval();
			return System.Math.Min(Along(line, range.IsBoundedBelow ? range.LowerBound : double.NegativeInfinity, d), Along(line, range.IsBoundedAbove ? range.UpperBound : double.PositiveInfinity, d));
		}

		double Upper(LinearEntity3d line, Vector3d d)
		{
			Interval range = line.GetInterval();
			return System.Math.Max(Along(line, range.IsBoundedBelow ? range.LowerBound : double.NegativeInfinity, d), Along(line, range.IsBoundedAbove ? range.UpperBound : double.PositiveInfinity, d));
		}

		double Along(LinearEntity3d line, double parameter, Vector3d d)
		{
			if (double.IsInfinity(parameter))
				return parameter * System.Math.Sign(line.Direction.DotProduct(d));
			return (line.PointAt(parameter) - PointOnLine).DotProduct(d);
		}
	}
}
