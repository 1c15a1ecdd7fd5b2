// Stands in for the toolkit's result of a hit on a table (Teigha.DatabaseServices.TableHitTestInfo).
namespace Teigha.DatabaseServices
{
	/// <summary>The cell hit; -1 for a row or column that no cell is in.</summary>
	public struct TableHitTestInfo
	{
		internal TableHitTestInfo(int row, int column)
		{
			Row = row;
			Column = column;
		}

		public int Row { get; }
		public int Column { get; }
	}
}
