// Stands in for the toolkit's 3D polyline kinds (Teigha.DatabaseServices.Poly3dType).
namespace Teigha.DatabaseServices
{
	public enum Poly3dType
	{
		SimplePoly,
		QuadSplinePoly,
		CubicSplinePoly
	}
}
