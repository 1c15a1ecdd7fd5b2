// Stands in for the toolkit's properties of a point cloud (Teigha.DatabaseServices.PointCloudProperty): the values its callers name.
namespace Teigha.DatabaseServices
{
	public enum PointCloudProperty
	{
		KEcsMatrix,
		KPointCloudDefId,
		KUcsMatrix,
		KWcsMatrix
	}
}
