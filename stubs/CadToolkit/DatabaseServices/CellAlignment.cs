// Stands in for the toolkit's alignments of a table cell's content, numbered row by row from the top left (Teigha.DatabaseServices.CellAlignment): the values its callers name.
namespace Teigha.DatabaseServices
{
	public enum CellAlignment
	{
		TopLeft = 1,
		TopCenter = 2,
		TopRight = 3,
		MiddleLeft = 4,
		MiddleCenter = 5,
		MiddleRight = 6,
		BottomLeft = 7,
		BottomRight = 9
	}
}
