// Stands in for the toolkit's 3D transform (Teigha.Geometry.Matrix3d): a 4 by 4 matrix, row by row.
namespace Teigha.Geometry
{
	public struct Matrix3d
	{
		readonly double[] elements;

		Matrix3d(double[] elements)
		{
			this.elements = elements;
		}

		public static Matrix3d Identity => Displacement(new Vector3d(0, 0, 0));

		public static Matrix3d Displacement(Vector3d vector)
		{
			return new Matrix3d(new[] { 1, 0, 0, vector.X, 0, 1, 0, vector.Y, 0, 0, 1, vector.Z, 0, 0, 0, 1.0 });
		}

		/// <summary>The point transformed by this matrix (a default matrix is the identity).</summary>
		internal Point3d Transform(Point3d point)
		{
			double[] m = elements ?? new[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1.0 };
			return new Point3d(m[0] * point.X + m[1] * point.Y + m[2] * point.Z + m[3],
				m[4] * point.X + m[5] * point.Y + m[6] * point.Z + m[7],
				m[8] * point.X + m[9] * point.Y + m[10] * point.Z + m[11]);
		}

		/// <summary>The vector turned and scaled by the matrix; displacement leaves it as it is.</summary>
		internal Vector3d Transform(Vector3d vector)
		{
			return Transform(Point3d.Origin + vector) - Transform(Point3d.Origin);
		}
	}
}
