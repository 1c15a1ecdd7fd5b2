// Stands in for the toolkit's 3D scale (Teigha.Geometry.Scale3d): a factor along each axis.
using System;
using System.Globalization;

namespace Teigha.Geometry
{
	public partial struct Scale3d
	{
		public Scale3d(double factorX, double factorY, double factorZ)
		{
			X = factorX;
			Y = factorY;
			Z = factorZ;
		}

		public double X { get; }
		public double Y { get; }
		public double Z { get; }

		public static bool operator ==(Scale3d a, Scale3d b)
		{
			return a.X == b.X && a.Y == b.Y && a.Z == b.Z;
		}

		public static bool operator !=(Scale3d a, Scale3d b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Scale3d other && this == other;
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ Y.GetHashCode() * 31 ^ Z.GetHashCode() * 961;
		}

		public override string ToString()
		{
			return String.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
		}
	}
}
