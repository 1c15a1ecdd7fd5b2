// Stands in for the toolkit's crop boundary of a point cloud (Teigha.DatabaseServices.PointCloudCrop): its outline, plane and kind.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class PointCloudCrop
	{
		PointCloudCrop()
		{
		}

		/// <summary>A new, empty crop boundary (the native pointer is not read: the stand-in keeps none).</summary>
		public static PointCloudCrop Create(IntPtr unmanagedPointer)
		{
			return new PointCloudCrop();
		}

		public Point3dCollection Vertices { get; set; } = new Point3dCollection();
		public Plane CropPlane { get; set; } = new Plane();
		public PointCloudCropType CropType { get; set; }
		public bool Inside { get; set; }
		public bool Inverted { get; set; }

		/// <summary>A crop needs an outline: two points at the least.</summary>
		public bool IsValid()
		{
			return Vertices.Count >= 2;
		}

		public void Clear()
		{
			Vertices = new Point3dCollection();
		}
	}
}
