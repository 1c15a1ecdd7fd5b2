// Stands in for the drawing toolkit's 2D transform (Teigha.Geometry.Matrix2d): a 3x3 matrix acting on column vectors.
namespace Teigha.Geometry
{
	public struct Matrix2d
	{
		readonly double[] m;

		public Matrix2d(double[] data)
		{
			m = (double[])data.Clone();
		}

		double[] M => m ?? new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

		public static Matrix2d Identity => new Matrix2d(new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 });

		public static Matrix2d Displacement(Vector2d vector)
		{
			return new Matrix2d(new double[] { 1, 0, vector.X, 0, 1, vector.Y, 0, 0, 1 });
		}

		internal Point2d Apply(Point2d p)
		{
			double[] a = M;
			return new Point2d(a[0] * p.X + a[1] * p.Y + a[2], a[3] * p.X + a[4] * p.Y + a[5]);
		}

		internal Vector2d Apply(Vector2d v)
		{
			double[] a = M;
			return new Vector2d(a[0] * v.X + a[1] * v.Y, a[3] * v.X + a[4] * v.Y);
		}
	}
}
