// Part of the toolkit stand-in's geometry: the search along a curve's parameters that its 2D and 3D curves share.
using System;
using System.Collections.Generic;

namespace Teigha.Geometry
{
	static class ParameterSearch
	{
		internal const int Samples = 512;

		/// <summary>Evenly spaced parameters from one to the other, both ends included.</summary>
		internal static IEnumerable<double> Parameters(double from, double to)
		{
			for (int i = 0; i <= Samples; i++)
				yield return from + (to - from) * i / Samples;
		}

		/// <summary>The parameter in the range where the measure is least: the best sample, then refined by halving the step.</summary>
		internal static double Least(Func<double, double> measure, double lower, double upper)
		{
			double best = lower, bestValue = double.MaxValue, step = (upper - lower) / Samples;
			foreach (double t in Parameters(lower, upper))
			{
				double value = measure(t);
				if (value < bestValue)
				{
					bestValue = value;
					best = t;
				}
			}
			for (int i = 0; i < 60 && step > 1e-15; i++)
			{
				step /= 2;
				foreach (double t in new[] { best - step, best + step })
				{
					if (t < lower || t > upper)
						continue;
					double value = measure(t);
					if (value < bestValue)
					{
						bestValue = value;
						best = t;
					}
				}
			}
			return best;
		}
	}
}
