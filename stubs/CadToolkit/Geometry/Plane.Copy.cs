// Stands in for the drawing toolkit's plane (Teigha.Geometry.Plane): a copy of another.
namespace Teigha.Geometry
{
	public partial class Plane
	{
		public Plane(Plane plane) : this(plane.PointOnPlane, plane.Normal)
		{
		}
	}
}
