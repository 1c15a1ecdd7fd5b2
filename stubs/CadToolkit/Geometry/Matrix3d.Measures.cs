// Stands in for the drawing toolkit's 3D transform (Teigha.Geometry.Matrix3d): its determinant, scale and values.
using System;

namespace Teigha.Geometry
{
	public partial struct Matrix3d
	{
		public double GetDeterminant()
		{
			return Determinant;
		}

		/// <summary>The largest stretch of the linear part: the longest of its first three columns.</summary>
		public double GetScale()
		{
			double[] a = M;
			double scale = 0;
			for (int c = 0; c < 3; c++)
				scale = Math.Max(scale, Math.Sqrt(a[c] * a[c] + a[4 + c] * a[4 + c] + a[8 + c] * a[8 + c]));
			return scale;
		}

		/// <summary>The sixteen values row by row, as a new array.</summary>
		public double[] ToArray()
		{
			return (double[])M.Clone();
		}
	}
}
