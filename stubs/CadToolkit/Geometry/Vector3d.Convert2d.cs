// Stands in for the drawing toolkit's 3D vector (Teigha.Geometry.Vector3d): the vector in a plane's coordinates.
namespace Teigha.Geometry
{
	public partial struct Vector3d
	{
		public Vector2d Convert2d(Plane plane)
		{
			Vector3d local = TransformBy(Matrix3d.WorldToPlane(plane));
			return new Vector2d(local.X, local.Y);
		}
	}
}
