// Stands in for the toolkit's leader line kinds (Teigha.DatabaseServices.LeaderType).
namespace Teigha.DatabaseServices
{
	public enum LeaderType
	{
		StraightLeader = 1
	}
}
