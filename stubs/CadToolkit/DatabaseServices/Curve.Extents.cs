// Stands in for the toolkit's curve (Teigha.DatabaseServices.Curve): the points its extents are taken from, and making a curve from a geometric one.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Curve
	{
		/// <summary>Points along the curve: its ends, and sixteen steps a unit of parameter (so every vertex of a polyline and every span end of a spline).</summary>
		internal override IEnumerable<Point3d> DefiningPoints
		{
			get
			{
				double start = StartParam, end = EndParam;
				int steps = Math.Max(16, (int)Math.Ceiling((end - start) * 16));
				return Enumerable.Range(0, steps + 1).Select(i => GetPointAtParameter(start + (end - start) * i / steps));
			}
		}

		/// <summary>The ends of an arc of a circle in the plane of the normal (angles from the plane's X axis), and its points furthest along each world axis.</summary>
		internal static IEnumerable<Point3d> Conic(Point3d center, Vector3d normal, double radius, double start, double end)
		{
			Vector3d.Axes(normal, out Vector3d xAxis, out Vector3d yAxis);
			return Extremes(center, xAxis * radius, yAxis * radius, start, end);
		}

		/// <summary>The ends of the arc center + a cos t + b sin t, t from start to end, and its points furthest along each world axis.</summary>
		internal static IEnumerable<Point3d> Extremes(Point3d center, Vector3d a, Vector3d b, double start, double end)
		{
			var values = new List<double> { start, end };
			foreach (double turn in new[] { Math.Atan2(b.X, a.X), Math.Atan2(b.Y, a.Y), Math.Atan2(b.Z, a.Z) })
				for (int k = -4; k <= 4; k++)
					if (turn + k * Math.PI > start && turn + k * Math.PI < end)
						values.Add(turn + k * Math.PI);
			return values.Select(t => center + a * Math.Cos(t) + b * Math.Sin(t));
		}

		/// <summary>The entity of a geometric curve: a line for a straight segment, a spline for a NURBS curve.</summary>
		public static Curve CreateFromGeCurve(Curve3d geCurve)
		{
			switch (geCurve)
			{
				case LineSegment3d segment:
					return new Line(segment.StartPoint, segment.EndPoint);
				case NurbCurve3d nurbs:
					return new Spline(nurbs.Degree, nurbs.IsRational, false, false, new Point3dCollection(nurbs.ControlPoints.ToArray()), new DoubleCollection(nurbs.Knots.ToArray()), new DoubleCollection(nurbs.Weights.ToArray()), 0, 0);
				default:
					throw new Runtime.Exception(Runtime.ErrorStatus.NotImplementedYet, "eNotImplementedYet: " + geCurve.GetType().Name);
			}
		}
	}
}
