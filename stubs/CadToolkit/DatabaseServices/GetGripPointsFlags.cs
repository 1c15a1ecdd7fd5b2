// Stands in for the toolkit's options of a grip query (Teigha.DatabaseServices.GetGripPointsFlags).
namespace Teigha.DatabaseServices
{
	public enum GetGripPointsFlags
	{
		GripPointsOnly = 1
	}
}
