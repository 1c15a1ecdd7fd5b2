// Stands in for the toolkit's 3D extents (Teigha.Geometry.Extents3d): the empty box and growing a box by points.
using System;

namespace Teigha.Geometry
{
	public partial struct Extents3d
	{
		/// <summary>The empty box: its minimum above its maximum, so that the first point added is the whole box.</summary>
		public Extents3d() : this(new Point3d(Double.MaxValue, Double.MaxValue, Double.MaxValue), new Point3d(Double.MinValue, Double.MinValue, Double.MinValue))
		{
		}

		public void AddPoint(Point3d point)
		{
			MinPoint = new Point3d(Math.Min(MinPoint.X, point.X), Math.Min(MinPoint.Y, point.Y), Math.Min(MinPoint.Z, point.Z));
			MaxPoint = new Point3d(Math.Max(MaxPoint.X, point.X), Math.Max(MaxPoint.Y, point.Y), Math.Max(MaxPoint.Z, point.Z));
		}
	}
}
