// Stands in for the drawing toolkit's 2D NURBS curve (Teigha.Geometry.NurbCurve2d): only a modeller's loops hand one out, and the stand-in has no modeller.
namespace Teigha.Geometry
{
	public class NurbCurve2d : Curve2d
	{
		internal NurbCurve2d()
		{
		}

		internal override Point2d PointAt(double parameter)
		{
			return Point2d.Origin;
		}
	}
}
