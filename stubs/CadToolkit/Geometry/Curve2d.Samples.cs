// Stands in for the drawing toolkit's 2D curve (Teigha.Geometry.Curve2d): points spread evenly over its parameters.
namespace Teigha.Geometry
{
	public abstract partial class Curve2d
	{
		/// <summary>The given number of points at evenly spaced parameters, from the start to the end (two at least).</summary>
		public Point2d[] GetSamplePoints(int numSample)
		{
			int count = System.Math.Max(2, numSample);
			double from = Lower, to = Upper;
			var points = new Point2d[count];
			for (int i = 0; i < count; i++)
				points[i] = PointAt(from + (to - from) * i / (count - 1));
			return points;
		}
	}
}
