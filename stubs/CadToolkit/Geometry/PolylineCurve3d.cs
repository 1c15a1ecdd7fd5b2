// Stands in for the drawing toolkit's 3D polyline curve (Teigha.Geometry.PolylineCurve3d): straight pieces through its fit points.
using System.Collections.Generic;

namespace Teigha.Geometry
{
	/// <summary>Fit point i sits at parameter i, and the parameter runs evenly along each piece.</summary>
	public class PolylineCurve3d : Curve3d
	{
		readonly List<Point3d> points;

		public PolylineCurve3d(Point3dCollection fitPoints)
		{
			points = new List<Point3d>(fitPoints);
		}

		/// <summary>Pieces through points of the curve, as many as keep each piece's middle within the distance of the curve.</summary>
		public PolylineCurve3d(Curve3d curve, double approxEps)
		{
			Interval range = curve.GetInterval();
			double from = range.IsBoundedBelow ? range.LowerBound : 0, to = range.IsBoundedAbove ? range.UpperBound : 1;
			int count = 1;
			while (count < ParameterSearch.Samples && !Close(curve, from, to, count, approxEps))
				count *= 2;
			points = new List<Point3d>();
			for (int i = 0; i <= count; i++)
				points.Add(curve.EvaluatePoint(from + (to - from) * i / count));
		}

		static bool Close(Curve3d curve, double from, double to, int count, double approxEps)
		{
			for (int i = 0; i < count; i++)
			{
				double a = from + (to - from) * i / count, b = from + (to - from) * (i + 1) / count;
				Point3d chordMiddle = curve.EvaluatePoint(a) + (curve.EvaluatePoint(b) - curve.EvaluatePoint(a)) * 0.5;
				if (curve.EvaluatePoint((a + b) / 2).DistanceTo(chordMiddle) > approxEps)
					return false;
			}
			return true;
		}

		public int NumberOfFitPoints => points.Count;

		public Point3d FitPointAt(int index)
		{
			return points[index];
		}

		internal override Interval NaturalInterval => new Interval(0, System.Math.Max(0, points.Count - 1), 1e-12);

		internal override Point3d PointAt(double parameter)
		{
			if (points.Count == 0)
				return Point3d.Origin;
			int i = System.Math.Max(0, System.Math.Min((int)System.Math.Floor(parameter), points.Count - 2));
			if (points.Count == 1)
				return points[0];
			return points[i] + (points[i + 1] - points[i]) * (parameter - i);
		}
	}
}
