// Stands in for the toolkit's 3D vector (Teigha.Geometry.Vector3d): turning about an axis.
namespace Teigha.Geometry
{
	public partial struct Vector3d
	{
		/// <summary>This vector turned by the angle about the axis (counterclockwise looking down the axis).</summary>
		public Vector3d RotateBy(double angle, Vector3d axis)
		{
			return TransformBy(Matrix3d.Rotation(angle, axis, Point3d.Origin));
		}
	}
}
