// Stands in for the toolkit's table column (Teigha.DatabaseServices.Column): its width in its table.
namespace Teigha.DatabaseServices
{
	public class Column
	{
		readonly Table table;
		readonly int index;

		internal Column(Table table, int index)
		{
			this.table = table;
			this.index = index;
		}

		public double Width
		{
			get => table.ColumnWidth(index);
			set => table.SetColumnWidth(index, value);
		}
	}
}
