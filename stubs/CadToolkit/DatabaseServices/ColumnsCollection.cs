// Stands in for the toolkit's table columns (Teigha.DatabaseServices.ColumnsCollection).
namespace Teigha.DatabaseServices
{
	/// <summary>A table's columns.</summary>
	public class ColumnsCollection
	{
		readonly Table table;

		internal ColumnsCollection(Table table)
		{
			this.table = table;
		}

		public int Count => table.NumColumns;

		public Column this[int index] => table.ColumnAt(index);
	}
}
