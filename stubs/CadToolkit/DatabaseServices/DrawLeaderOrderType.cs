// Stands in for the toolkit's order of drawing a leader's parts (Teigha.DatabaseServices.DrawLeaderOrderType).
namespace Teigha.DatabaseServices
{
	public enum DrawLeaderOrderType
	{
		DrawLeaderHeadFirst
	}
}
