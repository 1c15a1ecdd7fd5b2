// Stands in for the toolkit's reference to a table cell (Teigha.DatabaseServices.CellReference).
namespace Teigha.DatabaseServices
{
	public struct CellReference
	{
		internal CellReference(int row, int column)
		{
			Row = row;
			Column = column;
		}

		public int Row { get; }
		public int Column { get; }
	}
}
