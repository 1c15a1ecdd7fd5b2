// Part of the toolkit stand-in's geometry: where a straight curve crosses a surface given by its signed distance.
using System;
using System.Collections.Generic;

namespace Teigha.Geometry
{
	static class SurfaceCrossings
	{
		/// <summary>
		/// The points of the line (within its interval, or 1e6 either way when unbounded) where the
		/// measure changes sign or touches zero: sampled evenly, then each crossing refined by halving.
		/// </summary>
		internal static Point3d[] Of(LinearEntity3d line, Func<Point3d, double> measure)
		{
			Interval range = line.GetInterval();
			double from = range.IsBoundedBelow ? range.LowerBound : -1e6, to = range.IsBoundedAbove ? Math.Min(range.UpperBound, 1e6) : 1e6;
			var points = new List<Point3d>();
			const int samples = 4096;
			double previous = measure(line.EvaluatePoint(from));
			for (int i = 1; i <= samples; i++)
			{
				double a = from + (to - from) * (i - 1) / samples, b = from + (to - from) * i / samples, value = measure(line.EvaluatePoint(b));
				if (previous == 0)
					points.Add(line.EvaluatePoint(a));
				else if (previous * value < 0)
				{
					for (int k = 0; k < 60; k++)
					{
						double middle = (a + b) / 2;
						if (measure(line.EvaluatePoint(middle)) * previous > 0)
							a = middle;
						else
							b = middle;
					}
					points.Add(line.EvaluatePoint((a + b) / 2));
				}
				previous = value;
			}
			if (previous == 0)
				points.Add(line.EvaluatePoint(to));
			return points.ToArray();
		}

		/// <summary>The distance of the point from the axis through the origin, and its height along it.</summary>
		internal static void AxisCoordinates(Point3d point, Point3d origin, Vector3d axis, out double radial, out double height)
		{
			Vector3d v = point - origin, u = axis.GetNormal();
			height = v.DotProduct(u);
			radial = (v - u * height).Length;
		}
	}
}
