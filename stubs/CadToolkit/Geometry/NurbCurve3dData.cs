// Stands in for the drawing toolkit's NURBS curve definition (Teigha.Geometry.NurbCurve3dData).
namespace Teigha.Geometry
{
	public class NurbCurve3dData
	{
		public NurbCurve3dData(int degree, bool rational, bool periodic, KnotCollection knots, Point3dCollection controlPoints, DoubleCollection weights)
		{
			Degree = degree;
			Rational = rational;
			Periodic = periodic;
			Knots = knots;
			ControlPoints = controlPoints;
			Weights = weights;
		}

		public int Degree { get; }
		public bool Rational { get; }
		public bool Periodic { get; }
		public KnotCollection Knots { get; }
		public Point3dCollection ControlPoints { get; }
		public DoubleCollection Weights { get; }
	}
}
