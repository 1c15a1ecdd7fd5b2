// Stands in for the drawing toolkit's 3D extents (Teigha.DatabaseServices.Extents3d): the box from a minimum to a maximum point.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public struct Extents3d
	{
		public Extents3d(Point3d min, Point3d max)
		{
			MinPoint = min;
			MaxPoint = max;
		}

		public Point3d MinPoint { get; private set; }
		public Point3d MaxPoint { get; private set; }

		/// <summary>Grows the box to hold the point.</summary>
		public void AddPoint(Point3d point)
		{
			MinPoint = new Point3d(Math.Min(MinPoint.X, point.X), Math.Min(MinPoint.Y, point.Y), Math.Min(MinPoint.Z, point.Z));
			MaxPoint = new Point3d(Math.Max(MaxPoint.X, point.X), Math.Max(MaxPoint.Y, point.Y), Math.Max(MaxPoint.Z, point.Z));
		}

		public override string ToString()
		{
			return "(" + MinPoint + "," + MaxPoint + ")";
		}
	}
}
