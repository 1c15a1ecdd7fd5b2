// Stands in for the toolkit's curve (Teigha.DatabaseServices.Curve): closest points, parameters at points, intersections and splitting, beside Curve.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Curve
	{
		public bool Closed => IsClosed;

		internal virtual bool IsClosed => StartPoint.IsEqualTo(EndPoint, Tolerance.Global);

		/// <summary>The straight and circular pieces of the curve; null for a curve that has none (worked out numerically).</summary>
		internal virtual IEnumerable<CurvePiece> Pieces => null;

		/// <summary>The part of the curve between two parameters (on a closed curve the second may pass the end).</summary>
		internal virtual Curve Between(double from, double to)
		{
			throw NotApplicable();
		}

		public Point3d GetClosestPointTo(Point3d givenPoint, bool extend)
		{
			return GetPointAtParameter(GetParameterAtPoint(givenPoint));
		}

		/// <summary>The parameter of the point of the curve nearest to the one given.</summary>
		public double GetParameterAtPoint(Point3d point)
		{
			if (Pieces == null)
				return NearestParameter(point);
			CurvePiece nearest = null;
			double fraction = 0, distance = Double.MaxValue;
			foreach (CurvePiece piece in Pieces)
			{
				double at = piece.Nearest(point);
				if (piece.At(at).DistanceTo(point) < distance - 1e-12)
				{
					nearest = piece;
					fraction = at;
					distance = piece.At(at).DistanceTo(point);
				}
			}
			return nearest.ParameterAt(fraction);
		}

		public Vector3d GetFirstDerivative(Point3d point)
		{
			return Tangent(GetParameterAtPoint(point));
		}

		/// <summary>Adds the points where the curves meet (lines, arcs, circles and polylines, in the XY plane); the stand-in works out no extensions.</summary>
		public void IntersectWith(Entity entityPointer, Intersect intersectType, Point3dCollection points, IntPtr thisGraphicSystemMarker, IntPtr otherGraphicSystemMarker)
		{
			IEnumerable<CurvePiece> mine = Pieces, others = (entityPointer as Curve)?.Pieces;
			if (mine == null || others == null || intersectType != Intersect.OnBothOperands)
				throw new Runtime.Exception("eNotImplementedYet: intersecting " + GetType().Name + " with " + entityPointer.GetType().Name);
			foreach (CurvePiece piece in mine)
				foreach (CurvePiece other in others)
					foreach (Point3d point in piece.Meet(other))
						if (!points.Any(p => p.IsEqualTo(point, new Tolerance(1e-9, 1e-9))))
							points.Add(point);
		}

		public DBObjectCollection GetSplitCurves(Point3dCollection points)
		{
			return GetSplitCurves(new DoubleCollection(points.Select(GetParameterAtPoint).ToArray()));
		}

		/// <summary>
		/// The parts between the parameters given, in order. An open curve is split at those inside it;
		/// a closed one at every one, the last part going on past the end to the first parameter. With
		/// nothing to split at, the one part is a copy of the curve.
		/// </summary>
		public DBObjectCollection GetSplitCurves(DoubleCollection value)
		{
			double start = StartParam, end = EndParam, period = end - start;
			bool closed = IsClosed;
			var at = new List<double>();
			foreach (double parameter in value.Select(p => closed ? start + ((p - start) % period + period) % period : p).OrderBy(p => p))
				if ((closed || parameter > start + 1e-9 && parameter < end - 1e-9) && (at.Count == 0 || parameter - at.Last() > 1e-9))
					at.Add(parameter);
			if (closed && at.Count > 1 && at[0] + period - at.Last() <= 1e-9)
				at.RemoveAt(at.Count - 1);

			var parts = new DBObjectCollection();
			if (at.Count == 0)
				parts.Add(Between(start, end));
			else if (!closed)
			{
				at.Insert(0, start);
				at.Add(end);
				for (int i = 0; i + 1 < at.Count; i++)
					parts.Add(Between(at[i], at[i + 1]));
			}
			else
				for (int i = 0; i < at.Count; i++)
					parts.Add(Between(at[i], i + 1 < at.Count ? at[i + 1] : at[0] + period));
			return parts;
		}

		/// <summary>The nearest parameter found by sampling the curve, then narrowing in on the best sample.</summary>
		double NearestParameter(Point3d point)
		{
			const int samples = 512;
			double start = StartParam, step = (EndParam - start) / samples, best = start;
			for (int i = 1; i <= samples; i++)
				if (GetPointAtParameter(start + i * step).DistanceTo(point) < GetPointAtParameter(best).DistanceTo(point))
					best = start + i * step;
			double low = Math.Max(start, best - step), high = Math.Min(EndParam, best + step);
			for (int i = 0; i < 100; i++)
			{
				double a = low + (high - low) / 3, b = high - (high - low) / 3;
				if (GetPointAtParameter(a).DistanceTo(point) < GetPointAtParameter(b).DistanceTo(point))
					high = b;
				else
					low = a;
			}
			return (low + high) / 2;
		}
	}
}
