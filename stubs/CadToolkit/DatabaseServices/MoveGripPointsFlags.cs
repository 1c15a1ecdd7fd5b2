// Stands in for the toolkit's options of a grip move (Teigha.DatabaseServices.MoveGripPointsFlags).
namespace Teigha.DatabaseServices
{
	public enum MoveGripPointsFlags
	{
	}
}
