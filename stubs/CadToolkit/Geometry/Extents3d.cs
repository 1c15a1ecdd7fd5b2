// Stands in for the toolkit's 3D extents (Teigha.Geometry.Extents3d): the box between two corners.
using System;
using System.Collections.Generic;

namespace Teigha.Geometry
{
	public partial struct Extents3d
	{
		public Extents3d(Point3d min, Point3d max)
		{
			MinPoint = min;
			MaxPoint = max;
		}

		public Point3d MinPoint { get; private set; }
		public Point3d MaxPoint { get; private set; }

		/// <summary>The smallest box that holds the points.</summary>
		internal static Extents3d Of(IEnumerable<Point3d> points)
		{
			double[] min = { Double.MaxValue, Double.MaxValue, Double.MaxValue }, max = { Double.MinValue, Double.MinValue, Double.MinValue };
			foreach (Point3d point in points)
			{
				double[] xyz = { point.X, point.Y, point.Z };
				for (int i = 0; i < 3; i++)
				{
					min[i] = Math.Min(min[i], xyz[i]);
					max[i] = Math.Max(max[i], xyz[i]);
				}
			}
			return new Extents3d(new Point3d(min[0], min[1], min[2]), new Point3d(max[0], max[1], max[2]));
		}

		public static bool operator ==(Extents3d a, Extents3d b)
		{
			return a.MinPoint.DistanceTo(b.MinPoint) == 0 && a.MaxPoint.DistanceTo(b.MaxPoint) == 0;
		}

		public static bool operator !=(Extents3d a, Extents3d b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Extents3d other && this == other;
		}

		public override int GetHashCode()
		{
			return MinPoint.X.GetHashCode() ^ MaxPoint.X.GetHashCode() * 31;
		}

		public override string ToString()
		{
			return "(" + MinPoint + "," + MaxPoint + ")";
		}
	}
}
