// Stands in for the drawing toolkit's 3D curve (Teigha.Geometry.Curve3d): a point for each parameter of its interval.
using System;
using System.Collections.Generic;

namespace Teigha.Geometry
{
	/// <summary>
	/// A parametric curve. Derived curves give the point at a parameter and the interval; the base
	/// answers lengths, closest points, areas and bounds from them (exactly for straight pieces,
	/// by fine sampling otherwise).
	/// </summary>
	public abstract class Curve3d : Entity3d
	{
		Interval interval;

		internal abstract Point3d PointAt(double parameter);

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
		public Point3d StartPoint => PointAt(GetInterval().LowerBound);
		public Point3d EndPoint => PointAt(GetInterval().UpperBound);

		public Point3d EvaluatePoint(double parameter)
		{
			return PointAt(parameter);
		}

		double Lower => GetInterval().IsBoundedBelow ? GetInterval().LowerBound : -1e6;
		double Upper => GetInterval().IsBoundedAbove ? GetInterval().UpperBound : 1e6;

		/// <summary>The parameter of the curve's point nearest the given point.</summary>
		public virtual double GetParameterOf(Point3d point)
		{
			return ParameterSearch.Least(t => PointAt(t).DistanceTo(point), Lower, Upper);
		}

		public bool IsOn(double parameter)
		{
			return GetInterval().Contains(parameter);
		}

		public override bool IsOn(Point3d point, Tolerance tolerance)
		{
			return GetDistanceTo(point) <= tolerance.EqualPoint;
		}

		public double GetDistanceTo(Point3d point)
		{
			return PointAt(GetParameterOf(point)).DistanceTo(point);
		}

		public PointOnCurve3d GetClosestPointTo(Point3d point)
		{
			return new PointOnCurve3d(this, GetParameterOf(point));
		}

		public PointOnCurve3d GetNormalPoint(Point3d point)
		{
			return GetClosestPointTo(point);
		}

		/// <summary>The curve's point nearest the given point when both are seen along the direction.</summary>
		public PointOnCurve3d GetProjectedClosestPointTo(Point3d point, Vector3d direction)
		{
			Vector3d d = direction.GetNormal();
			return new PointOnCurve3d(this, ParameterSearch.Least(t =>
			{
				Vector3d v = PointAt(t) - point;
				return (v - d * v.DotProduct(d)).Length;
			}, Lower, Upper));
		}

		public double GetLength(double fromParameter, double toParameter, double tolerance)
		{
			double length = 0;
			Point3d previous = PointAt(fromParameter);
			foreach (double t in ParameterSearch.Parameters(fromParameter, toParameter))
			{
				Point3d p = PointAt(t);
				length += previous.DistanceTo(p);
				previous = p;
			}
			return length;
		}

		/// <summary>The area between the curve and its chord, in the curve's plane (zero when it has none).</summary>
		public double GetArea(double fromParameter, double toParameter)
		{
			if (!IsPlanar(out Plane plane))
				return 0;
			Matrix3d toPlane = Matrix3d.WorldToPlane(plane);
			double area = 0;
			Point3d first = PointAt(fromParameter).TransformBy(toPlane), previous = first;
			foreach (double t in ParameterSearch.Parameters(fromParameter, toParameter))
			{
				Point3d p = PointAt(t).TransformBy(toPlane);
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

		public virtual bool IsPeriodic(out double period)
		{
			period = 0;
			return false;
		}

		/// <summary>Whether every point lies on the line through the start and end points; the line is handed back.</summary>
		public bool IsLinear(out Line3d line)
		{
			Point3d start = PointAt(Lower), end = PointAt(Upper);
			line = null;
			if (start.IsEqualTo(end))
				return false;
			var candidate = new Line3d(start, end);
			foreach (double t in ParameterSearch.Parameters(Lower, Upper))
				if (!candidate.IsOn(PointAt(t), new Tolerance(1e-9, 1e-9)))
					return false;
			line = candidate;
			return true;
		}

		/// <summary>Whether the curve lies in one plane; a straight curve lies in many, and one of them is handed back.</summary>
		public bool IsPlanar(out Plane plane)
		{
			plane = PlaneThrough(SamplePoints());
			return plane != null;
		}

		public bool IsCoplanarWith(Curve3d curve, out Plane plane)
		{
			var points = new List<Point3d>(SamplePoints());
			points.AddRange(curve.SamplePoints());
			plane = PlaneThrough(points);
			return plane != null;
		}

		public bool IsDegenerate(out Entity3d degenerate)
		{
			degenerate = null;
			return false;
		}

		List<Point3d> SamplePoints()
		{
			var points = new List<Point3d>();
			foreach (double t in ParameterSearch.Parameters(Lower, Upper))
				points.Add(PointAt(t));
			return points;
		}

		static Plane PlaneThrough(List<Point3d> points)
		{
			Point3d origin = points[0];
			Vector3d normal = default(Vector3d), first = default(Vector3d);
			foreach (Point3d p in points)
			{
				Vector3d v = p - origin;
				if (first.IsZeroLength())
					first = v;
				else if (normal.IsZeroLength() && !first.CrossProduct(v).IsZeroLength())
					normal = first.CrossProduct(v).GetNormal();
			}
			if (normal.IsZeroLength())
				normal = first.IsZeroLength() ? Vector3d.ZAxis : first.GetPerpendicularVector();
			var plane = new Plane(origin, normal);
			foreach (Point3d p in points)
				if (plane.DistanceTo(p) > 1e-9)
					return null;
			return plane;
		}

		public Curve3d GetReverseParameterCurve()
		{
			return new ReversedCurve3d(this);
		}

		public BoundBlock3d BoundBlock => GetBoundBlockOf(GetInterval());
		public BoundBlock3d OrthoBoundBlock => BoundBlock;

		public BoundBlock3d GetBoundBlockOf(Interval range)
		{
			var block = new BoundBlock3d();
			double from = range.IsBoundedBelow ? range.LowerBound : Lower, to = range.IsBoundedAbove ? range.UpperBound : Upper;
			foreach (double t in ParameterSearch.Parameters(from, to))
				block.Extend(PointAt(t));
			return block;
		}

		/// <summary>Projecting a curve onto a plane is not rebuilt in the stand-in: there is no projected entity.</summary>
		public Entity3d GetProjectedEntity(Plane projectionPlane, Vector3d projectDirection, Tolerance tolerance)
		{
			return null;
		}

		/// <summary>The same points with the parameter running the other way (t to -t).</summary>
		sealed class ReversedCurve3d : Curve3d
		{
			readonly Curve3d curve;

			public ReversedCurve3d(Curve3d curve)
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

			internal override Point3d PointAt(double parameter)
			{
				return curve.PointAt(-parameter);
			}
		}
	}
}
