// Stands in for the drawing toolkit's point on a 3D curve (Teigha.Geometry.PointOnCurve3d).
namespace Teigha.Geometry
{
	public class PointOnCurve3d : Entity3d
	{
		public PointOnCurve3d(Curve3d curve, double parameter)
		{
			Curve = curve;
			Parameter = parameter;
		}

		public Curve3d Curve { get; }
		public double Parameter { get; }
		public Point3d Point => Curve.EvaluatePoint(Parameter);
	}
}
