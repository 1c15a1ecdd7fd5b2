// Stands in for the toolkit's kinds of point cloud crop (Teigha.DatabaseServices.PointCloudCropType): the values its callers name.
namespace Teigha.DatabaseServices
{
	public enum PointCloudCropType
	{
		CropBox,
		CropSphere
	}
}
