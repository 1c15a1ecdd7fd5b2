// Stands in for the toolkit's curves (Teigha.DatabaseServices.Curve): the point of a curve closest to a given one as seen along a direction.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Curve
	{
		/// <summary>
		/// The point of the curve whose distance to the given point, leaving out what lies along the
		/// direction, is least: found as GetClosestPointTo finds it, on the curve and the point as seen
		/// down the direction. The curve is not extended.
		/// </summary>
		public Point3d GetClosestPointTo(Point3d givenPoint, Vector3d direction, bool extend)
		{
			Vector3d down = direction.GetNormal();
			Func<Vector3d, Vector3d> flat = v => v - down * v.DotProduct(down);
			Func<double, double> distance = t => flat(GetPointAtParameter(t) - givenPoint).Length;
			double[] samples = Samples();
			int best = 0;
			for (int i = 1; i < samples.Length; i++)
				if (distance(samples[i]) < distance(samples[best]))
					best = i;
			Func<double, double> along = t => flat(GetPointAtParameter(t) - givenPoint).DotProduct(flat(Tangent(t)));
			double low = samples[Math.Max(best - 1, 0)], high = samples[Math.Min(best + 1, samples.Length - 1)];
			if (along(low) > 0 || along(high) < 0)
				return GetPointAtParameter(samples[best]);
			for (int i = 0; i < 100; i++)
			{
				double middle = (low + high) / 2;
				if (along(middle) < 0)
					low = middle;
				else
					high = middle;
			}
			return GetPointAtParameter((low + high) / 2);
		}
	}
}
