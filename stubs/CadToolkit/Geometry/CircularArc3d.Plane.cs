// Stands in for the toolkit's circular arc (Teigha.Geometry.CircularArc3d): its plane.
namespace Teigha.Geometry
{
	public partial class CircularArc3d
	{
		/// <summary>The plane of the arc, through its center.</summary>
		public Plane GetPlane()
		{
			return new Plane(Center, Normal);
		}
	}
}
