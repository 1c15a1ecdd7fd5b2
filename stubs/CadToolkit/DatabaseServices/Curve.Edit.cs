// Stands in for the toolkit's curve (Teigha.DatabaseServices.Curve): whether it is closed, its derivative at a point, its exact pieces and splitting, beside Curve.cs.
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

		/// <summary>The straight and circular pieces of the curve, where they meet others exactly; null for a curve that has none.</summary>
		internal virtual IEnumerable<CurvePiece> ExactPieces => null;

		/// <summary>The part of the curve between two parameters (on a closed curve the second may pass the end).</summary>
		internal virtual Curve Between(double from, double to)
		{
			throw NotApplicable();
		}

		public Vector3d GetFirstDerivative(Point3d point)
		{
			return GetFirstDerivative(GetParameterAtPoint(point));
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
	}
}
