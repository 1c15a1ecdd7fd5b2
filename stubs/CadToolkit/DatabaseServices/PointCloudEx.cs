// Stands in for the toolkit's point cloud (Teigha.DatabaseServices.PointCloudEx): an attached scan file placed in the drawing, and its crops and display settings.
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>The stand-in does not read scan files: a point cloud has no points, so its extents are empty.</summary>
	public class PointCloudEx : Entity
	{
		readonly List<PointCloudCrop> crops = new List<PointCloudCrop>();

		public PointCloudEx() : base(IntPtr.Zero, true)
		{
		}

		/// <summary>Adds a point cloud of the file to the drawing's model space, at the location, scale and rotation.</summary>
		public static ObjectId AttachPointCloud(string fileName, Point3d location, double scale, double rotation, Database database)
		{
			var cloud = new PointCloudEx { ActiveFileName = fileName, Location = location, Scale = scale, Rotation = rotation };
			cloud.SetDatabaseDefaults(database);
			return ((BlockTableRecord)database.CurrentSpaceId.Open(OpenMode.ForWrite)).AppendEntity(cloud);
		}

		public string ActiveFileName { get; set; } = "";
		public Point3d Location { get; set; }
		public double Scale { get; set; } = 1;
		public double Rotation { get; set; }
		public ObjectId PointCloudDefExId { get; set; }
		public bool ShowCropped { get; set; }
		public bool CroppingInverted { get; set; }
		public string CurrentColorScheme { get; set; } = "";
		public bool ElevationApplyToFixedRange { get; set; }
		public bool ElevationGradient { get; set; }
		public bool IntensityGradient { get; set; } = true;
		public PointCloudDispOptionOutOfRange ElevationOutOfRangeBehavior { get; set; }
		public PointCloudDispOptionOutOfRange IntensityOutOfRangeBehavior { get; set; }
		public PointCloudStylizationType Stylization { get; set; }
		public Extents3d NativeExtents => new Extents3d();
		public Extents3d GeomExtents => new Extents3d();

		public string GetColorSchemeForStylization(PointCloudStylizationType stylization) => CurrentColorScheme;

		public void addCroppingBoundary(PointCloudCrop crop) => crops.Add(crop);
		public void removeLastCropping() => crops.RemoveAt(crops.Count - 1);
		public void clearCropping() => crops.Clear();
		public int getCroppingCount() => crops.Count;
		public PointCloudCrop getPointCloudCropping(int index) => crops[index];

		/// <summary>Every entity has its coordinate system and its place in the world; a definition only when one is set; no UCS is kept.</summary>
		public PointCloudPropertyState HasProperty(PointCloudProperty property)
		{
			switch (property)
			{
				case PointCloudProperty.KEcsMatrix:
				case PointCloudProperty.KWcsMatrix:
					return PointCloudPropertyState.ValueExists;
				case PointCloudProperty.KPointCloudDefId:
					return PointCloudDefExId.IsNull ? PointCloudPropertyState.NotDefined : PointCloudPropertyState.ValueExists;
				default:
					return PointCloudPropertyState.NotDefined;
			}
		}

		public override void TransformBy(Matrix3d transform)
		{
			Location = Location.TransformBy(transform);
		}
	}
}
