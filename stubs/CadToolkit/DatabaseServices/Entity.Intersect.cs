// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): the points where two curves cross.
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		/// <summary>
		/// Adds the points where this curve and the other cross. Lines, arcs, circles and polylines, neither
		/// extended, meet exactly (in the XY plane); else each curve is taken as straight pieces (exact for
		/// lines and straight polyline segments, 64 pieces a parameter unit along others), and an extended
		/// curve's first and last pieces run on without end. Entities that are no curves cross nothing.
		/// </summary>
		public void IntersectWith(Entity entity, Intersect intersectType, Point3dCollection points, IntPtr thisGraphicSystemMarker, IntPtr otherGraphicSystemMarker)
		{
			if (!(this is Curve thisCurve) || !(entity is Curve otherCurve))
				return;
			IEnumerable<CurvePiece> exact = thisCurve.ExactPieces, otherExact = otherCurve.ExactPieces;
			if (intersectType == Intersect.OnBothOperands && exact != null && otherExact != null)
			{
				foreach (CurvePiece piece in exact)
					foreach (CurvePiece other in otherExact)
						foreach (Point3d point in piece.Meet(other))
							if (!Contains(points, point))
								points.Add(point);
				return;
			}
			bool extendThis = intersectType == Intersect.ExtendThis || intersectType == Intersect.ExtendBoth;
			bool extendOther = intersectType == Intersect.ExtendArgument || intersectType == Intersect.ExtendBoth;
			List<Point3d> a = thisCurve.Pieces(), b = otherCurve.Pieces();
			for (int i = 0; i + 1 < a.Count; i++)
				for (int j = 0; j + 1 < b.Count; j++)
				{
					Point3d? crossing = Cross(a[i], a[i + 1], extendThis && i == 0, extendThis && i + 2 == a.Count,
						b[j], b[j + 1], extendOther && j == 0, extendOther && j + 2 == b.Count);
					if (crossing.HasValue && !Contains(points, crossing.Value))
						points.Add(crossing.Value);
				}
		}

		static bool Contains(Point3dCollection points, Point3d point)
		{
			foreach (Point3d p in points)
				if (p.IsEqualTo(point, Tolerance.Global))
					return true;
			return false;
		}

		/// <summary>Where two pieces cross (each from p to q, running on before its start or after its end when asked), in their common plane.</summary>
		static Point3d? Cross(Point3d p1, Point3d q1, bool before1, bool after1, Point3d p2, Point3d q2, bool before2, bool after2)
		{
			Vector3d d1 = q1 - p1, d2 = q2 - p2, w = p2 - p1, n = d1.CrossProduct(d2);
			double nn = n.DotProduct(n);
			if (nn <= 1e-24 * Math.Max(1, d1.DotProduct(d1) * d2.DotProduct(d2)) || Math.Abs(w.DotProduct(n)) > 1e-9 * Math.Sqrt(nn) * Math.Max(1, w.Length))
				return null;
			double t = w.CrossProduct(d2).DotProduct(n) / nn, u = w.CrossProduct(d1).DotProduct(n) / nn;
			const double eps = 1e-12;
			if (!before1 && t < -eps || !after1 && t > 1 + eps || !before2 && u < -eps || !after2 && u > 1 + eps)
				return null;
			return p1 + d1 * t;
		}
	}

	public abstract partial class Curve
	{
		/// <summary>The curve as points joined by straight pieces: a line's ends, a polyline's vertices where its segments are straight, else 64 points a parameter unit.</summary>
		internal virtual List<Point3d> Pieces()
		{
			var points = new List<Point3d>();
			foreach (double t in Samples())
				points.Add(GetPointAtParameter(t));
			return points;
		}
	}

	public partial class Line
	{
		internal override List<Point3d> Pieces() => new List<Point3d> { StartPoint, EndPoint };
	}
}
