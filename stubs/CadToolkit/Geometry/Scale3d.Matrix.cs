// Stands in for the drawing toolkit's 3D scale (Teigha.Geometry.Scale3d): the same factor each way, and as a transform.
namespace Teigha.Geometry
{
	public partial struct Scale3d
	{
		public Scale3d(double factor) : this(factor, factor, factor)
		{
		}

		/// <summary>Scaling by the factors about the origin.</summary>
		public Matrix3d GetMatrix()
		{
			return new Matrix3d(new double[] { X, 0, 0, 0, 0, Y, 0, 0, 0, 0, Z, 0, 0, 0, 0, 1 });
		}
	}
}
