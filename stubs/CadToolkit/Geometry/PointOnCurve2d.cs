// Stands in for the drawing toolkit's point on a 2D curve (Teigha.Geometry.PointOnCurve2d).
namespace Teigha.Geometry
{
	public class PointOnCurve2d : Entity2d
	{
		public PointOnCurve2d(Curve2d curve, double parameter)
		{
			Curve = curve;
			Parameter = parameter;
		}

		public Curve2d Curve { get; }
		public double Parameter { get; }
		public Point2d Point => Curve.EvaluatePoint(Parameter);
	}
}
