// Stands in for the toolkit's ways of colouring a point cloud (Teigha.DatabaseServices.PointCloudStylizationType): the values its callers name.
namespace Teigha.DatabaseServices
{
	public enum PointCloudStylizationType
	{
		StylizationTypeColor
	}
}
