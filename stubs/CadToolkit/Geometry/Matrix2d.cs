// Stands in for the toolkit's 2D transform (Teigha.Geometry.Matrix2d): its callers only pass it on.
namespace Teigha.Geometry
{
	public struct Matrix2d
	{
	}
}
