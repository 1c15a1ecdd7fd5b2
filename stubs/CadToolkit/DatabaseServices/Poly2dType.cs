// Stands in for the toolkit's 2D polyline kinds (Teigha.DatabaseServices.Poly2dType).
namespace Teigha.DatabaseServices
{
	public enum Poly2dType
	{
		SimplePoly,
		FitCurvePoly,
		QuadSplinePoly,
		CubicSplinePoly
	}
}
