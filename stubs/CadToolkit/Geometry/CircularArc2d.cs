// Stands in for the drawing toolkit's 2D circular arc (Teigha.Geometry.CircularArc2d).
using System;
using System.Collections.Generic;

namespace Teigha.Geometry
{
	/// <summary>
	/// An arc about Center: the parameter is the angle from ReferenceVector, counter-clockwise (or
	/// clockwise when IsClockWise), from StartAngle to EndAngle.
	/// </summary>
	public class CircularArc2d : Curve2d
	{
		public CircularArc2d() : this(Point2d.Origin, 1)
		{
		}

		public CircularArc2d(Point2d center, double radius) : this(center, radius, 0, 2 * Math.PI, Vector2d.XAxis, false)
		{
		}

		public CircularArc2d(Point2d center, double radius, double startAngle, double endAngle, Vector2d referenceVector, bool isClockWise)
		{
			Set(center, radius, startAngle, endAngle, referenceVector, isClockWise);
		}

		/// <summary>The arc from the first point through the second to the third.</summary>
		public CircularArc2d(Point2d startPoint, Point2d point, Point2d endPoint)
		{
			Set(startPoint, point, endPoint);
		}

		/// <summary>The shorter arc of the radius from one point to the other, its center to the left of the chord when isLeftArc.</summary>
		public CircularArc2d(Point2d startPoint, Point2d endPoint, double radius, bool isLeftArc)
		{
			Vector2d chord = endPoint - startPoint;
			double half = chord.Length / 2, r = Math.Max(radius, half);
			Vector2d left = new Vector2d(-chord.Y, chord.X).GetNormal();
			Point2d center = startPoint + chord * 0.5 + left * ((isLeftArc ? 1 : -1) * Math.Sqrt(r * r - half * half));
			Vector2d toStart = startPoint - center;
			double sweep = 2 * Math.Asin(Math.Min(1, half / r));
			Set(center, r, 0, sweep, toStart.GetNormal(), !isLeftArc);
		}

		public Point2d Center { get; private set; }
		public double Radius { get; private set; }
		public double StartAngle { get; private set; }
		public double EndAngle { get; private set; }
		public Vector2d ReferenceVector { get; private set; }
		public bool IsClockWise { get; private set; }

		public void Set(Point2d center, double radius, double startAngle, double endAngle, Vector2d referenceVector, bool isClockWise)
		{
			Center = center;
			Radius = radius;
			StartAngle = startAngle;
			EndAngle = endAngle;
			ReferenceVector = referenceVector.GetNormal();
			IsClockWise = isClockWise;
		}

		public void Set(Point2d startPoint, Point2d point, Point2d endPoint)
		{
			double ax = startPoint.X, ay = startPoint.Y, bx = point.X, by = point.Y, cx = endPoint.X, cy = endPoint.Y;
			double d = 2 * (ax * (by - cy) + bx * (cy - ay) + cx * (ay - by));
			var center = new Point2d(
				((ax * ax + ay * ay) * (by - cy) + (bx * bx + by * by) * (cy - ay) + (cx * cx + cy * cy) * (ay - by)) / d,
				((ax * ax + ay * ay) * (cx - bx) + (bx * bx + by * by) * (ax - cx) + (cx * cx + cy * cy) * (bx - ax)) / d);
			bool clockWise = (point - startPoint).X * (endPoint - point).Y - (point - startPoint).Y * (endPoint - point).X < 0;
			Set(center, startPoint.DistanceTo(center), 0, 0, (startPoint - center).GetNormal(), clockWise);
			EndAngle = AngleOf(endPoint);
		}

		Vector2d Perpendicular => IsClockWise ? new Vector2d(ReferenceVector.Y, -ReferenceVector.X) : new Vector2d(-ReferenceVector.Y, ReferenceVector.X);

		internal override Interval NaturalInterval => new Interval(StartAngle, EndAngle, 1e-12);

		internal override Point2d PointAt(double parameter)
		{
			return Center + ReferenceVector * (Radius * Math.Cos(parameter)) + Perpendicular * (Radius * Math.Sin(parameter));
		}

		/// <summary>The angle of the point about the center, from the reference vector in the arc's direction, 0 up to 2 pi.</summary>
		double AngleOf(Point2d point)
		{
			Vector2d v = point - Center;
			double angle = Math.Atan2(v.DotProduct(Perpendicular), v.DotProduct(ReferenceVector));
			return angle <= 0 ? angle + 2 * Math.PI : angle;
		}

		bool Spans(Point2d point)
		{
			return SpanningParameter(point) != null;
		}

		/// <summary>The parameter of the point's angle within the interval (a turn more or less), if the arc passes it.</summary>
		double? SpanningParameter(Point2d point)
		{
			double angle = AngleOf(point);
			for (int k = -1; k <= 1; k++)
				if (GetInterval().Contains(angle + 2 * Math.PI * k))
					return angle + 2 * Math.PI * k;
			return null;
		}

		public override double GetParameterOf(Point2d point)
		{
			return SpanningParameter(point) ?? base.GetParameterOf(point);
		}

		public override Entity2d TransformBy(Matrix2d transform)
		{
			Point2d start = transform.Apply(StartPoint), middle = transform.Apply(PointAt((StartAngle + EndAngle) / 2)), end = transform.Apply(EndPoint);
			if (start.IsEqualTo(end))
				Set(transform.Apply(Center), transform.Apply(ReferenceVector * Radius).Length, StartAngle, EndAngle, transform.Apply(ReferenceVector), IsClockWise);
			else
				Set(start, middle, end);
			return this;
		}

		/// <summary>The line touching the arc at the point nearest the given one.</summary>
		public Line2d GetTangent(Point2d point)
		{
			Vector2d v = (point - Center).GetNormal();
			Vector2d along = IsClockWise ? new Vector2d(v.Y, -v.X) : new Vector2d(-v.Y, v.X);
			return new Line2d(Center + v * Radius, along);
		}

		public Point2d[] IntersectWith(LinearEntity2d line)
		{
			var points = new List<Point2d>();
			foreach (double t in line.CircleParameters(Center, Radius))
			{
				Point2d p = line.EvaluatePoint(t);
				if (Spans(p))
					points.Add(p);
			}
			return points.Count == 0 ? null : points.ToArray();
		}

		/// <summary>Where the two circles meet, kept where both arcs pass.</summary>
		public Point2d[] IntersectWith(CircularArc2d arc)
		{
			Vector2d between = arc.Center - Center;
			double d = between.Length;
			if (d == 0 || d > Radius + arc.Radius || d < Math.Abs(Radius - arc.Radius))
				return null;
			double a = (Radius * Radius - arc.Radius * arc.Radius + d * d) / (2 * d), h = Math.Sqrt(Math.Max(0, Radius * Radius - a * a));
			Vector2d u = between.GetNormal(), n = new Vector2d(-u.Y, u.X);
			var points = new List<Point2d>();
			foreach (Point2d p in h == 0 ? new[] { Center + u * a } : new[] { Center + u * a + n * h, Center + u * a - n * h })
				if (Spans(p) && arc.Spans(p))
					points.Add(p);
			return points.Count == 0 ? null : points.ToArray();
		}
	}
}
