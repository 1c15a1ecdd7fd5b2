// Stands in for the toolkit's table cell (Teigha.DatabaseServices.Cell).
namespace Teigha.DatabaseServices
{
	/// <summary>One cell of a table: the range of just that cell.</summary>
	public class Cell : CellRange
	{
		internal Cell(Table table, int row, int column) : base(table, row, column, row, column)
		{
		}

		/// <summary>The cell's text; the stand-in keeps text without fields or formats, so it reads the same for any use.</summary>
		public string GetTextString(FormatOption option)
		{
			return TextString;
		}
	}
}
