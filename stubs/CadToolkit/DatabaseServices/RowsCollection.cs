// Stands in for the toolkit's table rows (Teigha.DatabaseServices.RowsCollection).
namespace Teigha.DatabaseServices
{
	/// <summary>A table's rows.</summary>
	public class RowsCollection
	{
		readonly Table table;

		internal RowsCollection(Table table)
		{
			this.table = table;
		}

		public int Count => table.NumRows;

		public Row this[int index] => table.RowAt(index);
	}
}
