// Stands in for the toolkit's 3D point (Teigha.Geometry.Point3d): transforms and the point as a vector.
namespace Teigha.Geometry
{
	public partial struct Point3d
	{
		public Point3d TransformBy(Matrix3d matrix)
		{
			return matrix.Transform(this);
		}

		public Vector3d GetAsVector()
		{
			return new Vector3d(X, Y, Z);
		}
	}
}
