// Stands in for the drawing toolkit's parametric surface (Teigha.Geometry.Surface): a point for each (u, v).
namespace Teigha.Geometry
{
	/// <summary>
	/// A parametric surface. Derived surfaces give the point at (u, v) and their envelope; the base
	/// finds closest points by sampling the envelope and refining.
	/// </summary>
	public abstract class Surface : Entity3d
	{
		internal abstract Point3d PointAt(Point2d parameter);

		internal virtual Interval[] Envelope => new[] { new Interval(0, 1, 1e-12), new Interval(0, 1, 1e-12) };

		public bool IsNormalReversed { get; private set; }

		/// <summary>The same surface with its normal the other way.</summary>
		public Surface ReverseNormal
		{
			get
			{
				IsNormalReversed = !IsNormalReversed;
				return this;
			}
		}

		public Interval[] GetEnvelope()
		{
			return Envelope;
		}

		public virtual bool IsClosedInU()
		{
			return false;
		}

		public virtual bool IsClosedInV()
		{
			return false;
		}

		public Point3d EvaluatePoint(Point2d parameter)
		{
			return PointAt(parameter);
		}

		public Point2d ParameterOf(Point3d point)
		{
			Interval[] e = Envelope;
			double u0 = Bound(e[0], false), u1 = Bound(e[0], true), v0 = Bound(e[1], false), v1 = Bound(e[1], true);
			const int n = 64;
			Point2d best = new Point2d(u0, v0);
			double bestDistance = double.MaxValue;
			for (int i = 0; i <= n; i++)
				for (int j = 0; j <= n; j++)
				{
					var uv = new Point2d(u0 + (u1 - u0) * i / n, v0 + (v1 - v0) * j / n);
					double d = PointAt(uv).DistanceTo(point);
					if (d < bestDistance)
					{
						bestDistance = d;
						best = uv;
					}
				}
			double du = (u1 - u0) / n, dv = (v1 - v0) / n;
			for (int k = 0; k < 60; k++)
			{
				du /= 2;
				dv /= 2;
				foreach (var step in new[] { new Vector2d(du, 0), new Vector2d(-du, 0), new Vector2d(0, dv), new Vector2d(0, -dv) })
				{
					Point2d uv = best + step;
					if (uv.X < u0 || uv.X > u1 || uv.Y < v0 || uv.Y > v1)
						continue;
					double d = PointAt(uv).DistanceTo(point);
					if (d < bestDistance)
					{
						bestDistance = d;
						best = uv;
					}
				}
			}
			return best;
		}

		static double Bound(Interval interval, bool upper)
		{
			if (upper)
				return interval.IsBoundedAbove ? interval.UpperBound : 1e6;
			return interval.IsBoundedBelow ? interval.LowerBound : -1e6;
		}

		public Point3d ClosestPointTo(Point3d point)
		{
			return PointAt(ParameterOf(point));
		}

		public double DistanceTo(Point3d point)
		{
			return ClosestPointTo(point).DistanceTo(point);
		}

		public PointOnSurface GetClosestPointTo(Point3d point)
		{
			return new PointOnSurface(this, ParameterOf(point));
		}

		/// <summary>Whether the point lies on the surface; its (u, v) is handed back.</summary>
		public bool IsOn(Point3d point, out Point2d parameter)
		{
			parameter = ParameterOf(point);
			return PointAt(parameter).DistanceTo(point) <= Tolerance.Global.EqualPoint;
		}

		public override bool IsOn(Point3d point, Tolerance tolerance)
		{
			return DistanceTo(point) <= tolerance.EqualPoint;
		}
	}
}
