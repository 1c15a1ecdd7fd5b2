// Stands in for the drawing toolkit's 2D polyline curve (Teigha.Geometry.PolylineCurve2d): straight pieces through its fit points.
using System.Collections.Generic;

namespace Teigha.Geometry
{
	/// <summary>The parameter is the length along the pieces from the first fit point.</summary>
	public class PolylineCurve2d : Curve2d
	{
		readonly List<Point2d> points;

		public PolylineCurve2d()
		{
			points = new List<Point2d>();
		}

		public PolylineCurve2d(Point2dCollection fitPoints)
		{
			points = new List<Point2d>(fitPoints);
		}

		public int NumberOfFitPoints => points.Count;
		public double StartParameter => 0;
		public double EndParameter => ParameterAt(points.Count - 1);

		internal override Interval NaturalInterval => new Interval(StartParameter, EndParameter, 1e-12);

		public Point2d FitPointAt(int index)
		{
			return points[index];
		}

		public void SetFitPointAt(int index, Point2d point)
		{
			points[index] = point;
		}

		double ParameterAt(int index)
		{
			double length = 0;
			for (int i = 1; i <= index; i++)
				length += points[i - 1].DistanceTo(points[i]);
			return length;
		}

		internal override Point2d PointAt(double parameter)
		{
			if (points.Count == 0)
				return Point2d.Origin;
			double length = 0;
			for (int i = 1; i < points.Count; i++)
			{
				double piece = points[i - 1].DistanceTo(points[i]);
				if (parameter <= length + piece || i == points.Count - 1)
					return piece == 0 ? points[i] : points[i - 1] + (points[i] - points[i - 1]) * ((parameter - length) / piece);
				length += piece;
			}
			return points[0];
		}

		/// <summary>The area the pieces enclose between the two parameters, closed by the chord (by the shoelace rule).</summary>
		public override double GetArea(double fromParameter, double toParameter)
		{
			var corners = new List<Point2d> { PointAt(fromParameter) };
			for (int i = 0; i < points.Count; i++)
			{
				double t = ParameterAt(i);
				if (t > fromParameter && t < toParameter)
					corners.Add(points[i]);
			}
			corners.Add(PointAt(toParameter));
			double area = 0;
			for (int i = 0; i < corners.Count; i++)
			{
				Point2d a = corners[i], b = corners[(i + 1) % corners.Count];
				area += a.X * b.Y - b.X * a.Y;
			}
			return System.Math.Abs(area) / 2;
		}

		public bool IsEqualTo(PolylineCurve2d curve)
		{
			return IsEqualTo(curve, Tolerance.Global);
		}

		/// <summary>The same fit points, each within the tolerance.</summary>
		public bool IsEqualTo(PolylineCurve2d curve, Tolerance tolerance)
		{
			if (curve.points.Count != points.Count)
				return false;
			for (int i = 0; i < points.Count; i++)
				if (!points[i].IsEqualTo(curve.points[i], tolerance))
					return false;
			return true;
		}
	}
}
