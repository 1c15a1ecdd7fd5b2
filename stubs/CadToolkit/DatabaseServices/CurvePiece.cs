// Part of the toolkit stand-in: a straight or circular piece of a curve in the XY plane, for intersections.
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A line from Start to End, or an arc about Center from StartAngle through the signed Sweep
	/// (counter-clockwise when positive).
	/// </summary>
	sealed class CurvePiece
	{
		const double Epsilon = 1e-9;

		Point3d start, end, center;
		double radius, startAngle, sweep;
		bool isArc;

		internal static CurvePiece Straight(Point3d start, Point3d end)
		{
			return new CurvePiece { start = start, end = end };
		}

		/// <summary>An arc from the start point about the centre, through the angle turning about the normal.</summary>
		internal static CurvePiece Round(Point3d center, double radius, Point3d start, Vector3d normal, double angle)
		{
			return new CurvePiece
			{
				isArc = true, center = center, radius = radius, start = start,
				startAngle = Math.Atan2(start.Y - center.Y, start.X - center.X), sweep = normal.Z < 0 ? -angle : angle
			};
		}

		internal Point3d At(double fraction)
		{
			if (!isArc)
				return start + (end - start) * fraction;
			double angle = startAngle + sweep * fraction;
			return new Point3d(center.X + radius * Math.Cos(angle), center.Y + radius * Math.Sin(angle), center.Z);
		}

		/// <summary>The points where this piece and the other meet in the XY plane (lines that overlap give none).</summary>
		internal IEnumerable<Point3d> Meet(CurvePiece other)
		{
			if (!isArc && !other.isArc)
			{
				Vector3d d1 = end - start, d2 = other.end - other.start, w = other.start - start;
				double denominator = Cross(d1, d2);
				if (Math.Abs(denominator) < Epsilon)
					yield break;
				double t = Cross(w, d2) / denominator, u = Cross(w, d1) / denominator;
				if (Within(t) && Within(u))
					yield return At(t);
			}
			else if (!isArc)
			{
				foreach (Point3d point in LineMeetsCircle(other))
					yield return point;
			}
			else if (!other.isArc)
			{
				foreach (Point3d point in other.LineMeetsCircle(this))
					yield return point;
			}
			else
			{
				Vector3d between = other.center - center;
				double d = Math.Sqrt(between.X * between.X + between.Y * between.Y);
				if (d < Epsilon || d > radius + other.radius + Epsilon || d < Math.Abs(radius - other.radius) - Epsilon)
					yield break;
				double a = (radius * radius - other.radius * other.radius + d * d) / (2 * d), h = Math.Sqrt(Math.Max(0, radius * radius - a * a));
				var foot = new Point3d(center.X + between.X * a / d, center.Y + between.Y * a / d, center.Z);
				foreach (double side in h < Epsilon ? new[] { 0.0 } : new[] { 1.0, -1.0 })
				{
					var point = new Point3d(foot.X - side * h * between.Y / d, foot.Y + side * h * between.X / d, center.Z);
					if (OnArc(point) && other.OnArc(point))
						yield return point;
				}
			}
		}

		/// <summary>The points where this line piece meets the arc piece.</summary>
		IEnumerable<Point3d> LineMeetsCircle(CurvePiece arc)
		{
			Vector3d d = end - start, f = start - arc.center;
			double a = d.X * d.X + d.Y * d.Y, b = 2 * (f.X * d.X + f.Y * d.Y), c = f.X * f.X + f.Y * f.Y - arc.radius * arc.radius;
			double discriminant = b * b - 4 * a * c;
			if (a < Epsilon || discriminant < -Epsilon)
				yield break;
			double root = Math.Sqrt(Math.Max(0, discriminant));
			foreach (double t in root < Epsilon ? new[] { -b / (2 * a) } : new[] { (-b - root) / (2 * a), (-b + root) / (2 * a) })
				if (Within(t) && arc.OnArc(At(t)))
					yield return At(t);
		}

		/// <summary>The angle from the arc's start to the point, in the arc's turning sense (0 to 2π).</summary>
		double Offset(Point3d point)
		{
			double angle = (Math.Atan2(point.Y - center.Y, point.X - center.X) - startAngle) * Math.Sign(sweep);
			angle %= 2 * Math.PI;
			if (angle < 0)
				angle += 2 * Math.PI;
			return angle > 2 * Math.PI - Epsilon ? 0 : angle;
		}

		bool OnArc(Point3d point)
		{
			return Offset(point) <= Math.Abs(sweep) + Epsilon;
		}

		static bool Within(double fraction)
		{
			return fraction >= -Epsilon && fraction <= 1 + Epsilon;
		}

		static double Cross(Vector3d a, Vector3d b)
		{
			return a.X * b.Y - a.Y * b.X;
		}
	}
}
