// Stands in for the toolkit's 3D extents (Teigha.Geometry.Extents3d): growing the box by another, and moving it.
using System;
using System.Linq;

namespace Teigha.Geometry
{
	public partial struct Extents3d
	{
		public void Set(Point3d min, Point3d max)
		{
			this = new Extents3d(min, max);
		}

		public void AddExtents(Extents3d extents)
		{
			this = Of(new[] { MinPoint, MaxPoint, extents.MinPoint, extents.MaxPoint });
		}

		/// <summary>Moves the side of the box that the vector points to (the maximum for a positive component, the minimum for a negative one).</summary>
		public void ExpandBy(Vector3d vector)
		{
			this = new Extents3d(
				new Point3d(MinPoint.X + Math.Min(vector.X, 0), MinPoint.Y + Math.Min(vector.Y, 0), MinPoint.Z + Math.Min(vector.Z, 0)),
				new Point3d(MaxPoint.X + Math.Max(vector.X, 0), MaxPoint.Y + Math.Max(vector.Y, 0), MaxPoint.Z + Math.Max(vector.Z, 0)));
		}

		/// <summary>The box of the transformed corners.</summary>
		public void TransformBy(Matrix3d transform)
		{
			Point3d a = MinPoint, b = MaxPoint;
			var corners = from x in new[] { a.X, b.X } from y in new[] { a.Y, b.Y } from z in new[] { a.Z, b.Z } select new Point3d(x, y, z).TransformBy(transform);
			this = Of(corners.ToArray());
		}
	}
}
