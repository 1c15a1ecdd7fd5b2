// Stands in for the toolkit's extents (Teigha.DatabaseServices.Extents3d): the box around points.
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

		public void AddPoint(Point3d point)
		{
			MinPoint = new Point3d(System.Math.Min(MinPoint.X, point.X), System.Math.Min(MinPoint.Y, point.Y), System.Math.Min(MinPoint.Z, point.Z));
			MaxPoint = new Point3d(System.Math.Max(MaxPoint.X, point.X), System.Math.Max(MaxPoint.Y, point.Y), System.Math.Max(MaxPoint.Z, point.Z));
		}

		public void AddExtents(Extents3d extents)
		{
			AddPoint(extents.MinPoint);
			AddPoint(extents.MaxPoint);
		}

		/// <summary>The box around no point yet: the first point added makes it that point.</summary>
		internal static Extents3d Empty => new Extents3d(new Point3d(1e20, 1e20, 1e20), new Point3d(-1e20, -1e20, -1e20));
	}
}
