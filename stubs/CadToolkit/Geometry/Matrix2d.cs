// Stands in for the drawing toolkit's 2D transform (Teigha.Geometry.Matrix2d): a 3x3 matrix acting on column vectors.
using System;
using System.Globalization;
using System.Text;

namespace Teigha.Geometry
{
	/// <summary>Row by row; the last column holds the translation, and the upper 2x2 block the linear part.</summary>
	public struct Matrix2d
	{
		readonly double[] m;

		public Matrix2d(double[] data)
		{
			m = new double[9];
			Array.Copy(data, m, Math.Min(9, data.Length));
		}

		double[] M => m ?? new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

		public static Matrix2d Identity => new Matrix2d(new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 });

		public double this[int row, int column] => M[row * 3 + column];

		public double[] ToArray()
		{
			return (double[])M.Clone();
		}

		public Vector2d Translation => new Vector2d(M[2], M[5]);

		public CoordinateSystem2d CoordinateSystem2d => new CoordinateSystem2d(new Point2d(M[2], M[5]), new Vector2d(M[0], M[3]), new Vector2d(M[1], M[4]));

		public static Matrix2d Displacement(Vector2d vector)
		{
			return new Matrix2d(new double[] { 1, 0, vector.X, 0, 1, vector.Y, 0, 0, 1 });
		}

		public static Matrix2d Scaling(double scaleAll, Point2d center)
		{
			double s = scaleAll, t = 1 - s;
			return new Matrix2d(new double[] { s, 0, t * center.X, 0, s, t * center.Y, 0, 0, 1 });
		}

		/// <summary>Turns by the angle (radians, counter-clockwise) about the center.</summary>
		public static Matrix2d Rotation(double angle, Point2d center)
		{
			double c = Math.Cos(angle), s = Math.Sin(angle);
			return new Matrix2d(new double[] { c, -s, center.X - c * center.X + s * center.Y, s, c, center.Y - s * center.X - c * center.Y, 0, 0, 1 });
		}

		/// <summary>Reflects through the point.</summary>
		public static Matrix2d Mirroring(Point2d point)
		{
			return Scaling(-1, point);
		}

		/// <summary>Reflects in the line.</summary>
		public static Matrix2d Mirroring(Line2d line)
		{
			Vector2d d = line.Direction.GetNormal();
			double a = d.X * d.X - d.Y * d.Y, b = 2 * d.X * d.Y;
			Point2d p = line.PointOnLine;
			return new Matrix2d(new double[] { a, b, p.X - a * p.X - b * p.Y, b, -a, p.Y - b * p.X + a * p.Y, 0, 0, 1 });
		}

		/// <summary>Maps the coordinate system (origin, x and y axes) onto another.</summary>
		public static Matrix2d AlignCoordinateSystem(Point2d fromOrigin, Vector2d fromXAxis, Vector2d fromYAxis, Point2d toOrigin, Vector2d toXAxis, Vector2d toYAxis)
		{
			return Frame(toOrigin, toXAxis, toYAxis) * Frame(fromOrigin, fromXAxis, fromYAxis).Inverse();
		}

		static Matrix2d Frame(Point2d origin, Vector2d xAxis, Vector2d yAxis)
		{
			return new Matrix2d(new double[] { xAxis.X, yAxis.X, origin.X, xAxis.Y, yAxis.Y, origin.Y, 0, 0, 1 });
		}

		public double GetDeterminant()
		{
			double[] a = M;
			return a[0] * (a[4] * a[8] - a[5] * a[7]) - a[1] * (a[3] * a[8] - a[5] * a[6]) + a[2] * (a[3] * a[7] - a[4] * a[6]);
		}

		double LinearDeterminant => M[0] * M[4] - M[1] * M[3];
		Vector2d XColumn => new Vector2d(M[0], M[3]);
		Vector2d YColumn => new Vector2d(M[1], M[4]);

		/// <summary>The largest stretch of the linear part: the longer of its column vectors.</summary>
		public double GetScale()
		{
			return Math.Max(XColumn.Length, YColumn.Length);
		}

		/// <summary>Whether the linear part keeps right angles: its columns are perpendicular and not zero.</summary>
		public bool IsScaledOrtho()
		{
			return IsScaledOrtho(Tolerance.Global);
		}

		public bool IsScaledOrtho(Tolerance tolerance)
		{
			return XColumn.Length > tolerance.EqualVector && YColumn.Length > tolerance.EqualVector
				&& Math.Abs(XColumn.GetNormal().DotProduct(YColumn.GetNormal())) <= tolerance.EqualVector;
		}

		/// <summary>Whether the linear part keeps shapes: scaled ortho with the same stretch each way.</summary>
		public bool IsUniscaledOrtho()
		{
			return IsUniscaledOrtho(Tolerance.Global);
		}

		public bool IsUniscaledOrtho(Tolerance tolerance)
		{
			return IsScaledOrtho(tolerance) && Math.Abs(XColumn.Length - YColumn.Length) <= tolerance.EqualPoint;
		}

		/// <summary>Whether the transform flattens the plane (its linear part has no inverse).</summary>
		public bool IsSingular()
		{
			return Math.Abs(LinearDeterminant) <= Tolerance.Global.EqualVector;
		}

		/// <summary>Whether it keeps angles; the info gets its scale, angle and whether it mirrors.</summary>
		public bool IsConformal(Matrix2dInfo info)
		{
			info.Scale = XColumn.Length;
			info.Angle = Math.Atan2(M[3], M[0]);
			info.IsMirror = LinearDeterminant < 0;
			return IsUniscaledOrtho();
		}

		/// <summary>The inverse, by the adjugate; a singular matrix stays as it is.</summary>
		public Matrix2d Inverse()
		{
			double[] a = M;
			double det = GetDeterminant();
			if (Math.Abs(det) < 1e-300)
				return this;
			var r = new double[9];
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
				{
					int r0 = (j + 1) % 3, r1 = (j + 2) % 3, c0 = (i + 1) % 3, c1 = (i + 2) % 3;
					r[i * 3 + j] = (a[r0 * 3 + c0] * a[r1 * 3 + c1] - a[r0 * 3 + c1] * a[r1 * 3 + c0]) / det;
				}
			return new Matrix2d(r);
		}

		public Matrix2d Transpose()
		{
			double[] a = M;
			return new Matrix2d(new[] { a[0], a[3], a[6], a[1], a[4], a[7], a[2], a[5], a[8] });
		}

		public Matrix2d Multiply(Matrix2d right)
		{
			return this * right;
		}

		public Matrix2d PreMultiplyBy(Matrix2d leftSide)
		{
			return leftSide * this;
		}

		public Matrix2d PostMultiplyBy(Matrix2d rightSide)
		{
			return this * rightSide;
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

		public static Matrix2d operator *(Matrix2d left, Matrix2d right)
		{
			double[] a = left.M, b = right.M, r = new double[9];
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					for (int k = 0; k < 3; k++)
						r[i * 3 + j] += a[i * 3 + k] * b[k * 3 + j];
			return new Matrix2d(r);
		}

		public bool IsEqualTo(Matrix2d matrix)
		{
			return IsEqualTo(matrix, Tolerance.Global);
		}

		public bool IsEqualTo(Matrix2d matrix, Tolerance tolerance)
		{
			for (int i = 0; i < 9; i++)
				if (Math.Abs(M[i] - matrix.M[i]) > tolerance.EqualPoint)
					return false;
			return true;
		}

		public static bool operator ==(Matrix2d a, Matrix2d b)
		{
			return a.IsEqualTo(b);
		}

		public static bool operator !=(Matrix2d a, Matrix2d b)
		{
			return !a.IsEqualTo(b);
		}

		public override bool Equals(object obj)
		{
			return obj is Matrix2d matrix && this == matrix;
		}

		public override int GetHashCode()
		{
			return M[2].GetHashCode() ^ M[5].GetHashCode();
		}

		public override string ToString()
		{
			var text = new StringBuilder("(");
			for (int i = 0; i < 3; i++)
			{
				text.Append(i == 0 ? "(" : ",(");
				for (int j = 0; j < 3; j++)
					text.Append(j == 0 ? "" : ",").Append(M[i * 3 + j].ToString(CultureInfo.InvariantCulture));
				text.Append(')');
			}
			return text.Append(')').ToString();
		}
	}
}
