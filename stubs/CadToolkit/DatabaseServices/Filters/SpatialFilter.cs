// Stands in for the toolkit's spatial filter of a block reference (Teigha.DatabaseServices.Filters.SpatialFilter): its clip definition.
using System;
using System.Linq;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.DatabaseServices.Filters
{
	public class SpatialFilter : DBObject
	{
		public SpatialFilter() : base(IntPtr.Zero, true)
		{
		}

		public SpatialFilterDefinition Definition { get; set; }

		/// <summary>The clip plane (normal and elevation of the definition) placed in the world.</summary>
		public Matrix3d ClipSpaceToWorldCoordinateSystemTransform =>
			Definition == null ? Matrix3d.Identity : Matrix3d.PlaneToWorld(new Plane(Point3d.Origin + Definition.Normal.GetNormal() * Definition.Elevation, Definition.Normal));

		/// <summary>The block transform the filter was set against; none was given, so none.</summary>
		public Matrix3d OriginalInverseBlockTransform { get; } = Matrix3d.Identity;

		/// <summary>The stand-in keeps no spatial index for the filter to use.</summary>
		public RXClass IndexClass => null;

		/// <summary>Whether the box meets the boundary's box in its plane (two points are the corners of a rectangle).</summary>
		public bool ClipVolumeIntersectsExtents(Extents3d extents)
		{
			if (Definition == null || !Definition.Enabled)
				return true;
			Point2dCollection boundary = Definition.GetPoints();
			Matrix3d toClip = ClipSpaceToWorldCoordinateSystemTransform.Inverse();
			Point3d[] corners = Enumerable.Range(0, 8).Select(i => new Point3d(
				(i & 1) == 0 ? extents.MinPoint.X : extents.MaxPoint.X,
				(i & 2) == 0 ? extents.MinPoint.Y : extents.MaxPoint.Y,
				(i & 4) == 0 ? extents.MinPoint.Z : extents.MaxPoint.Z).TransformBy(toClip)).ToArray();
			return boundary.Count > 0 &&
				corners.Min(p => p.X) <= boundary.Max(p => p.X) && corners.Max(p => p.X) >= boundary.Min(p => p.X) &&
				corners.Min(p => p.Y) <= boundary.Max(p => p.Y) && corners.Max(p => p.Y) >= boundary.Min(p => p.Y);
		}
	}
}
