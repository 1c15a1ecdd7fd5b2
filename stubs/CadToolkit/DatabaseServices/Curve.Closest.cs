// Stands in for the toolkit's curves (Teigha.DatabaseServices.Curve): the point of a curve closest to a given one.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Curve
	{
		/// <summary>
		/// The point of the curve closest to the given one: the closest of the samples, then narrowed down
		/// between its neighbours to where the line to the given point is square to the curve. The curve is
		/// not extended.
		/// </summary>
		public virtual Point3d GetClosestPointTo(Point3d givenPoint, bool extend)
		{
			double[] samples = Samples();
			int best = 0;
			for (int i = 1; i < samples.Length; i++)
				if (GetPointAtParameter(samples[i]).DistanceTo(givenPoint) < GetPointAtParameter(samples[best]).DistanceTo(givenPoint))
					best = i;
			Func<double, double> along = t => (GetPointAtParameter(t) - givenPoint).DotProduct(Tangent(t));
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

		/// <summary>Parameters from start to end, 64 to each unit of parameter, so a polyline's vertices are among them.</summary>
		double[] Samples()
		{
			int count = 64 * Math.Max(1, (int)Math.Ceiling(EndParam - StartParam));
			var samples = new double[count + 1];
			for (int i = 0; i <= count; i++)
				samples[i] = StartParam + (EndParam - StartParam) * i / count;
			return samples;
		}
	}

	public partial class Line
	{
		public override Point3d GetClosestPointTo(Point3d givenPoint, bool extend)
		{
			Vector3d along = EndPoint - StartPoint;
			double length = along.DotProduct(along);
			double t = length == 0 ? 0 : (givenPoint - StartPoint).DotProduct(along) / length;
			return StartPoint + along * (extend ? t : Math.Max(0, Math.Min(1, t)));
		}
	}
}
