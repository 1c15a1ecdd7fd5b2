// Stands in for the toolkit's range of table cells (Teigha.DatabaseServices.CellRange).
namespace Teigha.DatabaseServices
{
	/// <summary>A range of a table's cells, by row and column.</summary>
	public class CellRange
	{
		readonly Cell[,] cells;

		internal CellRange(Cell[,] cells)
		{
			this.cells = cells;
		}

		public Cell this[int row, int column] => cells[row, column];
	}
}
