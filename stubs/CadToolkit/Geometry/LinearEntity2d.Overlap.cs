// Stands in for the drawing toolkit's straight 2D curves (Teigha.Geometry.LinearEntity2d): the stretch two collinear ones share.
using System;

namespace Teigha.Geometry
{
	public abstract partial class LinearEntity2d
	{
		/// <summary>The stretch two collinear curves share: a segment, a ray or a whole line; null when they share none.</summary>
		public LinearEntity2d Overlap(LinearEntity2d line)
		{
			if (!IsColinearTo(line))
				return null;
			Vector2d d = Direction.GetNormal();
			double from = Math.Max(Lower(this, d), Lower(line, d)), to = Math.Min(Upper(this, d), Upper(line, d));
			if (from > to + Tolerance.Global.EqualPoint)
				return null;
			if (double.IsInfinity(from) && double.IsInfinity(to))
				return new Line2d(PointOnLine, d);
			if (double.IsInfinity(from))
				return new Ray2d(PointOnLine + d * to, -d);
			if (double.IsInfinity(to))
				return new Ray2d(PointOnLine + d * from, d);
			return new LineSegment2d(PointOnLine + d * from, PointOnLine + d * to);
		}

		/// <summary>The lowest and highest distance along d, from this curve's point, that the curve reaches (infinite where it runs on).</summary>
		double Lower(LinearEntity2d line, Vector2d d) => Math.Min(Along(line, true, d), Along(line, false, d));
		double Upper(LinearEntity2d line, Vector2d d) => Math.Max(Along(line, true, d), Along(line, false, d));

		double Along(LinearEntity2d line, bool start, Vector2d d)
		{
			Interval range = line.GetInterval();
			double sign = Math.Sign(line.Direction.DotProduct(d)) * (start ? -1 : 1);
			if (start ? !range.IsBoundedBelow : !range.IsBoundedAbove)
				return sign * double.PositiveInfinity;
			return (line.PointAt(start ? range.LowerBound : range.UpperBound) - PointOnLine).DotProduct(d);
		}
	}
}
