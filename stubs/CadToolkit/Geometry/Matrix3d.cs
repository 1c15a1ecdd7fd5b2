// Stands in for the drawing toolkit's 3D transform (Teigha.Geometry.Matrix3d): a 4x4 matrix acting on column vectors.
using System;
using System.Globalization;
using System.Text;

namespace Teigha.Geometry
{
	public partial struct Matrix3d
	{
		readonly double[] m;

		public Matrix3d(double[] data)
		{
			m = (double[])data.Clone();
		}

		double[] M => m ?? IdentityData();

		static double[] IdentityData()
		{
			return new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
		}

		public static Matrix3d Identity => new Matrix3d(IdentityData());

		public double this[int row, int column] => M[row * 4 + column];

		public double ElementAt(int row, int column)
		{
			return this[row, column];
		}

		public Vector3d Translation => new Vector3d(M[3], M[7], M[11]);

		public bool IsEqualTo(Matrix3d matrix)
		{
			return IsEqualTo(matrix, Tolerance.Global);
		}

		public bool IsEqualTo(Matrix3d matrix, Tolerance tolerance)
		{
			for (int i = 0; i < 16; i++)
				if (Math.Abs(M[i] - matrix.M[i]) > tolerance.EqualPoint)
					return false;
			return true;
		}

		public static Matrix3d Displacement(Vector3d vector)
		{
			return new Matrix3d(new double[] { 1, 0, 0, vector.X, 0, 1, 0, vector.Y, 0, 0, 1, vector.Z, 0, 0, 0, 1 });
		}

		public static Matrix3d Scaling(double scaleAll, Point3d center)
		{
			double s = scaleAll, t = 1 - s;
			return new Matrix3d(new double[] { s, 0, 0, t * center.X, 0, s, 0, t * center.Y, 0, 0, s, t * center.Z, 0, 0, 0, 1 });
		}

		/// <summary>Turns by the angle (radians, counter-clockwise looking down the axis) about the axis through the center.</summary>
		public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
		{
			Vector3d u = axis.GetNormal();
			double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
			var r = new Matrix3d(new double[]
			{
				t * u.X * u.X + c, t * u.X * u.Y - s * u.Z, t * u.X * u.Z + s * u.Y, 0,
				t * u.X * u.Y + s * u.Z, t * u.Y * u.Y + c, t * u.Y * u.Z - s * u.X, 0,
				t * u.X * u.Z - s * u.Y, t * u.Y * u.Z + s * u.X, t * u.Z * u.Z + c, 0,
				0, 0, 0, 1
			});
			Vector3d toCenter = center.GetAsVector();
			return Displacement(toCenter) * r * Displacement(-toCenter);
		}

		/// <summary>Reflects in the plane.</summary>
		public static Matrix3d Mirroring(Plane plane)
		{
			Vector3d n = plane.Normal.GetNormal();
			double d = n.DotProduct(plane.PointOnPlane.GetAsVector());
			return new Matrix3d(new double[]
			{
				1 - 2 * n.X * n.X, -2 * n.X * n.Y, -2 * n.X * n.Z, 2 * d * n.X,
				-2 * n.X * n.Y, 1 - 2 * n.Y * n.Y, -2 * n.Y * n.Z, 2 * d * n.Y,
				-2 * n.X * n.Z, -2 * n.Y * n.Z, 1 - 2 * n.Z * n.Z, 2 * d * n.Z,
				0, 0, 0, 1
			});
		}

		/// <summary>Reflects through the point.</summary>
		public static Matrix3d Mirroring(Point3d point)
		{
			return Scaling(-1, point);
		}

		/// <summary>Maps the coordinate system (origin, x, y, z axes) onto another.</summary>
		public static Matrix3d AlignCoordinateSystem(Point3d fromOrigin, Vector3d fromXAxis, Vector3d fromYAxis, Vector3d fromZAxis, Point3d toOrigin, Vector3d toXAxis, Vector3d toYAxis, Vector3d toZAxis)
		{
			return AlignCoordinateSystem(toOrigin, toXAxis, toYAxis, toZAxis) * AlignCoordinateSystem(fromOrigin, fromXAxis, fromYAxis, fromZAxis).Inverse();
		}

		/// <summary>Maps plane coordinates (the plane's own axes) to world coordinates.</summary>
		public static Matrix3d PlaneToWorld(Plane plane)
		{
			Vector3d z = plane.Normal.GetNormal();
			Vector3d x = z.GetPerpendicularVector();
			return AlignCoordinateSystem(plane.PointOnPlane, x, z.CrossProduct(x), z);
		}

		public static Matrix3d PlaneToWorld(Vector3d normal)
		{
			return PlaneToWorld(new Plane(Point3d.Origin, normal));
		}

		public static Matrix3d WorldToPlane(Plane plane)
		{
			return PlaneToWorld(plane).Inverse();
		}

		public static Matrix3d WorldToPlane(Vector3d normal)
		{
			return PlaneToWorld(normal).Inverse();
		}

		public Matrix3d PreMultiplyBy(Matrix3d leftSide)
		{
			return leftSide * this;
		}

		public Matrix3d PostMultiplyBy(Matrix3d rightSide)
		{
			return this * rightSide;
		}

		public Matrix3d Transpose()
		{
			var t = new double[16];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					t[j * 4 + i] = M[i * 4 + j];
			return new Matrix3d(t);
		}

		public double Determinant
		{
			get
			{
				double[] a = M;
				double det = 0;
				for (int c = 0; c < 4; c++)
					det += (c % 2 == 0 ? 1 : -1) * a[c] * Minor(a, 0, c);
				return det;
			}
		}

		static double Minor(double[] a, int row, int column)
		{
			var r = new double[9];
			int k = 0;
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					if (i != row && j != column)
						r[k++] = a[i * 4 + j];
			return r[0] * (r[4] * r[8] - r[5] * r[7]) - r[1] * (r[3] * r[8] - r[5] * r[6]) + r[2] * (r[3] * r[7] - r[4] * r[6]);
		}

		/// <summary>The inverse, by Gauss-Jordan elimination; a singular matrix stays as it is.</summary>
		public Matrix3d Inverse()
		{
			double[] a = (double[])M.Clone();
			double[] inv = IdentityData();
			for (int col = 0; col < 4; col++)
			{
				int pivot = col;
				for (int row = col + 1; row < 4; row++)
					if (Math.Abs(a[row * 4 + col]) > Math.Abs(a[pivot * 4 + col]))
						pivot = row;
				if (Math.Abs(a[pivot * 4 + col]) < 1e-300)
					return this;
				for (int j = 0; j < 4; j++)
				{
					double t = a[col * 4 + j]; a[col * 4 + j] = a[pivot * 4 + j]; a[pivot * 4 + j] = t;
					t = inv[col * 4 + j]; inv[col * 4 + j] = inv[pivot * 4 + j]; inv[pivot * 4 + j] = t;
				}
				double p = a[col * 4 + col];
				for (int j = 0; j < 4; j++)
				{
					a[col * 4 + j] /= p;
					inv[col * 4 + j] /= p;
				}
				for (int row = 0; row < 4; row++)
				{
					if (row == col)
						continue;
					double f = a[row * 4 + col];
					for (int j = 0; j < 4; j++)
					{
						a[row * 4 + j] -= f * a[col * 4 + j];
						inv[row * 4 + j] -= f * inv[col * 4 + j];
					}
				}
			}
			return new Matrix3d(inv);
		}

		internal Point3d Apply(Point3d p)
		{
			double[] a = M;
			return new Point3d(a[0] * p.X + a[1] * p.Y + a[2] * p.Z + a[3], a[4] * p.X + a[5] * p.Y + a[6] * p.Z + a[7], a[8] * p.X + a[9] * p.Y + a[10] * p.Z + a[11]);
		}

		internal Vector3d Apply(Vector3d v)
		{
			double[] a = M;
			return new Vector3d(a[0] * v.X + a[1] * v.Y + a[2] * v.Z, a[4] * v.X + a[5] * v.Y + a[6] * v.Z, a[8] * v.X + a[9] * v.Y + a[10] * v.Z);
		}

		public static Matrix3d operator *(Matrix3d left, Matrix3d right)
		{
			double[] a = left.M, b = right.M, r = new double[16];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					for (int k = 0; k < 4; k++)
						r[i * 4 + j] += a[i * 4 + k] * b[k * 4 + j];
			return new Matrix3d(r);
		}

		public static bool operator ==(Matrix3d a, Matrix3d b)
		{
			return a.IsEqualTo(b);
		}

		public static bool operator !=(Matrix3d a, Matrix3d b)
		{
			return !a.IsEqualTo(b);
		}

		public override bool Equals(object obj)
		{
			return obj is Matrix3d matrix && this == matrix;
		}

		public override int GetHashCode()
		{
			return M[3].GetHashCode() ^ M[7].GetHashCode() ^ M[11].GetHashCode();
		}

		public override string ToString()
		{
			var text = new StringBuilder("(");
			for (int i = 0; i < 4; i++)
			{
				text.Append(i == 0 ? "(" : ",(");
				for (int j = 0; j < 4; j++)
					text.Append(j == 0 ? "" : ",").Append(M[i * 4 + j].ToString(CultureInfo.InvariantCulture));
				text.Append(')');
			}
			return text.Append(')').ToString();
		}

		/// <summary>The transform that takes the world's X, Y and Z axes to the three vectors and its origin to the point.</summary>
		internal static Matrix3d AlignCoordinateSystem(Point3d origin, Vector3d xAxis, Vector3d yAxis, Vector3d zAxis)
		{
			return new Matrix3d(new[] { xAxis.X, yAxis.X, zAxis.X, origin.X, xAxis.Y, yAxis.Y, zAxis.Y, origin.Y, xAxis.Z, yAxis.Z, zAxis.Z, origin.Z, 0, 0, 0, 1.0 });
		}

		/// <summary>Scales by the factors, turns by the angle about the normal (in the plane's axes), then moves to the position.</summary>
		internal static Matrix3d Placement(Point3d position, double rotation, Vector3d normal, Scale3d scale)
		{
			Vector3d.Axes(normal, out Vector3d xAxis, out Vector3d yAxis);
			Vector3d x = xAxis * Math.Cos(rotation) + yAxis * Math.Sin(rotation), y = yAxis * Math.Cos(rotation) - xAxis * Math.Sin(rotation);
			return AlignCoordinateSystem(position, x * scale.X, y * scale.Y, normal.GetNormal() * scale.Z);
		}
	}
}
