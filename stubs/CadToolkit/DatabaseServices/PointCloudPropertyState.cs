// Stands in for the toolkit's states of a point cloud's property (Teigha.DatabaseServices.PointCloudPropertyState): the values its callers name.
namespace Teigha.DatabaseServices
{
	public enum PointCloudPropertyState
	{
		NotDefined,
		ValueExists
	}
}
