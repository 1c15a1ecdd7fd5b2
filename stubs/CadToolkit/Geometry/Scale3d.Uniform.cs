// Stands in for the drawing toolkit's scale (Teigha.Geometry.Scale3d): the same factor along each axis.
namespace Teigha.Geometry
{
	public partial struct Scale3d
	{
		public Scale3d(double factor) : this(factor, factor, factor)
		{
		}
	}
}
