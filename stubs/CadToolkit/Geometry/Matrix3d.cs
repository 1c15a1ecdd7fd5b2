// Stands in for the toolkit's 3D transform (Teigha.Geometry.Matrix3d): a 4 by 4 matrix, row by row.
using System;

namespace Teigha.Geometry
{
	public struct Matrix3d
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

		public static Matrix3d Identity => new Matrix3d(new[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1.0 });

		/// <summary>Turns by the angle (radians, counter-clockwise looking down the axis) about the axis through the center.</summary>
		public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
		{
			Vector3d u = axis.Normal();
			double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
			var turn = new Matrix3d(new[]
			{
				t * u.X * u.X + c, t * u.X * u.Y - s * u.Z, t * u.X * u.Z + s * u.Y, 0,
				t * u.X * u.Y + s * u.Z, t * u.Y * u.Y + c, t * u.Y * u.Z - s * u.X, 0,
				t * u.X * u.Z - s * u.Y, t * u.Y * u.Z + s * u.X, t * u.Z * u.Z + c, 0,
				0, 0, 0, 1
			});
			Vector3d toCenter = center.GetAsVector();
			return Displacement(toCenter) * turn * Displacement(toCenter * -1);
		}

		double[] Elements => elements ?? Identity.elements;

		public static Matrix3d operator *(Matrix3d left, Matrix3d right)
		{
			double[] a = left.Elements, b = right.Elements, r = new double[16];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					for (int k = 0; k < 4; k++)
						r[i * 4 + j] += a[i * 4 + k] * b[k * 4 + j];
			return new Matrix3d(r);
		}

		/// <summary>The point transformed by this matrix (a default matrix is the identity).</summary>
		internal Point3d Transform(Point3d point)
		{
			double[] m = elements ?? new[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1.0 };
			return new Point3d(m[0] * point.X + m[1] * point.Y + m[2] * point.Z + m[3],
				m[4] * point.X + m[5] * point.Y + m[6] * point.Z + m[7],
				m[8] * point.X + m[9] * point.Y + m[10] * point.Z + m[11]);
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
			return AlignCoordinateSystem(position, x * scale.X, y * scale.Y, normal.Normal() * scale.Z);
		}

		/// <summary>Matrices are equal element by element; a matrix never set is the identity.</summary>
		public static bool operator ==(Matrix3d a, Matrix3d b)
		{
			double[] x = a.Elements, y = b.Elements;
			for (int i = 0; i < 16; i++)
				if (x[i] != y[i])
					return false;
			return true;
		}

		public static bool operator !=(Matrix3d a, Matrix3d b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Matrix3d other && this == other;
		}

		public override int GetHashCode()
		{
			return Elements[3].GetHashCode();
		}
	}
}
