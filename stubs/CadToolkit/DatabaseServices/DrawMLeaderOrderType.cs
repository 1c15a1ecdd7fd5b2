// Stands in for the toolkit's order of drawing a multileader's parts (Teigha.DatabaseServices.DrawMLeaderOrderType).
namespace Teigha.DatabaseServices
{
	public enum DrawMLeaderOrderType
	{
		DrawLeaderFirst
	}
}
