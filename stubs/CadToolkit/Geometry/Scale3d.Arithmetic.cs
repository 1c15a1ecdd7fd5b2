// Stands in for the toolkit's 3D scale (Teigha.Geometry.Scale3d): its inverse, products and factors as an array.
namespace Teigha.Geometry
{
	public partial struct Scale3d
	{
		public double this[int index] => ToArray()[index];

		/// <summary>A new array each time.</summary>
		public double[] ToArray()
		{
			return new[] { X, Y, Z };
		}

		public Scale3d Inverse()
		{
			return new Scale3d(1 / X, 1 / Y, 1 / Z);
		}

		public Scale3d MultiplyBy(double factor)
		{
			return new Scale3d(X * factor, Y * factor, Z * factor);
		}

		public Scale3d PostMultiplyBy(Scale3d rightSide)
		{
			return new Scale3d(X * rightSide.X, Y * rightSide.Y, Z * rightSide.Z);
		}

		public Scale3d PreMultiplyBy(Scale3d leftSide)
		{
			return leftSide.PostMultiplyBy(this);
		}
	}
}
