// Stands in for the toolkit's result of checking a sweep profile (Teigha.DatabaseServices.SweepOptionsCheckSweepCurveOut).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class SweepOptionsCheckSweepCurveOut
	{
		internal SweepOptionsCheckSweepCurveOut(Curve curve)
		{
			Planarity = curve.Flatness(out Point3d point, out Vector3d vector);
			Point = point;
			Vector = vector;
			Closed = curve.StartPoint.IsEqualTo(curve.EndPoint);
			ApproximateArcLength = curve.GetDistanceAtParameter(curve.EndParam);
		}

		public Planarity Planarity { get; }
		public Point3d Point { get; }
		public Vector3d Vector { get; }
		public bool Closed { get; }
		public double ApproximateArcLength { get; }
	}
}
