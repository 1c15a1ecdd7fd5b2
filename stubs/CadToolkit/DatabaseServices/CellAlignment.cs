// Stands in for the toolkit's table cell alignments (Teigha.DatabaseServices.CellAlignment).
namespace Teigha.DatabaseServices
{
	public enum CellAlignment
	{
		TopLeft = 1,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}
}
