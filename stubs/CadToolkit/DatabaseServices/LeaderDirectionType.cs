// Stands in for the toolkit's directions of a multileader's leaders (Teigha.DatabaseServices.LeaderDirectionType).
namespace Teigha.DatabaseServices
{
	public enum LeaderDirectionType
	{
		UnknownLeader,
		LeftLeader,
		RightLeader,
		TopLeader,
		BottomLeader
	}
}
