// Stands in for the toolkit's plane (Teigha.Geometry.Plane).
namespace Teigha.Geometry
{
	public class Plane
	{
		public Plane(Point3d origin, Vector3d normal)
		{
			Origin = origin;
			Normal = normal;
		}

		internal Point3d Origin { get; }
		internal Vector3d Normal { get; }
	}
}
