// Stands in for the drawing toolkit's 2D curve (Teigha.Geometry.Curve2d): a point for each parameter of its interval.
using System;
using System.Collections.Generic;

namespace Teigha.Geometry
{
	/// <summary>A parametric curve in the plane; derived curves give the point at a parameter and the interval.</summary>
	public abstract partial class Curve2d : Entity2d
	{
		Interval interval;

		internal abstract Point2d PointAt(double parameter);

		internal virtual Interval NaturalInterval => new Interval(0, 1, 1e-12);

		public Interval GetInterval()
		{
			return interval ?? NaturalInterval;
		}

		public void SetInterval(Interval range)
		{
			interval = range;
		}

		public bool HasStartPoint => GetInterval().IsBoundedBelow;
		public bool HasEndPoint => GetInterval().IsBoundedAbove;
		public Point2d StartPoint => PointAt(GetInterval().LowerBound);
		public Point2d EndPoint => PointAt(GetInterval().UpperBound);

		public Point2d EvaluatePoint(double parameter)
		{
			return PointAt(parameter);
		}

		double Lower => GetInterval().IsBoundedBelow ? GetInterval().LowerBound : -1e6;
		double Upper => GetInterval().IsBoundedAbove ? GetInterval().UpperBound : 1e6;

		/// <summary>The parameter of the curve's point nearest the given point.</summary>
		public virtual double GetParameterOf(Point2d point)
		{
			return ParameterSearch.Least(t => PointAt(t).DistanceTo(point), Lower, Upper);
		}

		public bool IsOn(double parameter)
		{
			return GetInterval().Contains(parameter);
		}

		public PointOnCurve2d GetClosestPointTo(Point2d point)
		{
			return new PointOnCurve2d(this, GetParameterOf(point));
		}

		public PointOnCurve2d GetNormalPoint(Point2d point)
		{
			return GetClosestPointTo(point);
		}

		/// <summary>The area the curve encloses with its chord between the two parameters.</summary>
		public virtual double GetArea(double fromParameter, double toParameter)
		{
			double area = 0;
			Point2d first = PointAt(fromParameter), previous = first;
			foreach (double t in ParameterSearch.Parameters(fromParameter, toParameter))
			{
				Point2d p = PointAt(t);
				area += previous.X * p.Y - p.X * previous.Y;
				previous = p;
			}
			area += previous.X * first.Y - first.X * previous.Y;
			return Math.Abs(area) / 2;
		}

		public bool IsClosed()
		{
			return IsClosed(Tolerance.Global);
		}

		public bool IsClosed(Tolerance tolerance)
		{
			return HasStartPoint && HasEndPoint && StartPoint.IsEqualTo(EndPoint, tolerance);
		}

		public bool IsPeriodic(out double period)
		{
			period = 0;
			return false;
		}

		/// <summary>Whether every point lies on the line through the start and end points; the line is handed back.</summary>
		public bool IsLinear(out Line2d line)
		{
			Point2d start = PointAt(Lower), end = PointAt(Upper);
			line = null;
			if (start.IsEqualTo(end))
				return false;
			Vector2d direction = (end - start).GetNormal();
			foreach (double t in ParameterSearch.Parameters(Lower, Upper))
			{
				Vector2d v = PointAt(t) - start;
				if (Math.Abs(v.X * direction.Y - v.Y * direction.X) > 1e-9)
					return false;
			}
			line = new Line2d(start, end);
			return true;
		}

		public bool IsDegenerate(out Entity2d degenerate)
		{
			degenerate = null;
			return false;
		}

		public virtual Curve2d GetReverseParameterCurve()
		{
			return new ReversedCurve2d(this);
		}

		public BoundBlock2d BoundBlock
		{
			get
			{
				var block = new BoundBlock2d();
				foreach (double t in ParameterSearch.Parameters(Lower, Upper))
					block.Extend(PointAt(t));
				return block;
			}
		}

		/// <summary>The same points with the parameter running the other way (t to -t).</summary>
		sealed class ReversedCurve2d : Curve2d
		{
			readonly Curve2d curve;

			public ReversedCurve2d(Curve2d curve)
			{
				this.curve = curve;
			}

			internal override Interval NaturalInterval
			{
				get
				{
					Interval i = curve.GetInterval();
					return new Interval(-i.UpperBound, -i.LowerBound, i.Tolerance);
				}
			}

			internal override Point2d PointAt(double parameter)
			{
				return curve.PointAt(-parameter);
			}
		}
	}
}
