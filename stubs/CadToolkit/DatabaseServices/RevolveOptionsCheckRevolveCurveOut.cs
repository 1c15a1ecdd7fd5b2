// Stands in for the toolkit's result of checking a revolve profile (Teigha.DatabaseServices.RevolveOptionsCheckRevolveCurveOut).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class RevolveOptionsCheckRevolveCurveOut
	{
		internal RevolveOptionsCheckRevolveCurveOut(Curve curve, Line3d axis)
		{
			Closed = curve.StartPoint.IsEqualTo(curve.EndPoint);
			EndPointsOnAxis = axis.IsOn(curve.StartPoint) && axis.IsOn(curve.EndPoint);
			Planar = curve.IsPlanar;
		}

		public bool Closed { get; }
		public bool EndPointsOnAxis { get; }
		public bool Planar { get; }
	}
}
