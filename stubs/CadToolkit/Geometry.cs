// Stands in for the drawing toolkit's geometry (Teigha.Geometry).
using System;
using System.Globalization;

namespace Teigha.Geometry
{
	public partial struct Point3d
	{
		public Point3d(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public double X { get; }
		public double Y { get; }
		public double Z { get; }

		public double DistanceTo(Point3d point)
		{
			double dx = point.X - X, dy = point.Y - Y, dz = point.Z - Z;
			return Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}

		public override string ToString()
		{
			return String.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
		}
	}

	public partial struct Vector3d
	{
		public Vector3d(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public static Vector3d ZAxis => new Vector3d(0, 0, 1);

		public double X { get; }
		public double Y { get; }
		public double Z { get; }

		public override string ToString()
		{
			return String.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
		}
	}
}
