// Stands in for the toolkit's 3D transform (Teigha.Geometry.Matrix3d): a 4 by 4 matrix, row by row.
namespace Teigha.Geometry
{
	public partial struct Matrix3d
	{
		readonly double[] elements;

		Matrix3d(double[] elements)
		{
			this.elements = elements;
		}

		public static Matrix3d Displacement(Vector3d vector)
		{
			return new Matrix3d(new[] { 1, 0, 0, vector.X, 0, 1, 0, vector.Y, 0, 0, 1, vector.Z, 0, 0, 0, 1.0 });
		}
	}
}
