// Stands in for the toolkit's spline (Teigha.DatabaseServices.Spline): turning it end for end.
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Spline
	{
		/// <summary>The same curve run the other way: control points, weights and fit points reversed, knots mirrored in their range.</summary>
		public void ReverseCurve()
		{
			controlPoints.Reverse();
			weights.Reverse();
			fitPoints.Reverse();
			if (knots.Count > 0)
			{
				double sum = knots[0] + knots[knots.Count - 1];
				double[] mirrored = knots.Select(k => sum - k).Reverse().ToArray();
				knots.Clear();
				knots.AddRange(mirrored);
			}
			Vector3d start = StartFitTangent;
			StartFitTangent = -EndFitTangent;
			EndFitTangent = -start;
		}
	}
}
