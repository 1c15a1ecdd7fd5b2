// Stands in for the toolkit's wipeout (Teigha.DatabaseServices.Wipeout): made from its outline.
using System;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Wipeout
	{
		/// <summary>The wipeout covers the box of the outline's points (in the plane of the normal) and is clipped to the outline.</summary>
		public void SetFrom(Point2dCollection points, Vector3d normal)
		{
			double minX = points.Min(p => p.X), minY = points.Min(p => p.Y), maxX = points.Max(p => p.X), maxY = points.Max(p => p.Y);
			Orientation = new CoordinateSystem3d(new Point3d(minX, minY, 0).TransformBy(Matrix3d.PlaneToWorld(normal)), new Vector3d(maxX - minX, 0, 0).TransformBy(Matrix3d.PlaneToWorld(normal)), new Vector3d(0, maxY - minY, 0).TransformBy(Matrix3d.PlaneToWorld(normal)));
			ImageWidth = 1;
			ImageHeight = 1;
			SetClipBoundary(ClipBoundaryType.Poly, new Point2dCollection(points.Select(p => new Point2d((p.X - minX) / Math.Max(maxX - minX, 1e-12) - 0.5, (maxY - p.Y) / Math.Max(maxY - minY, 1e-12) - 0.5)).ToArray()));
		}
	}
}
