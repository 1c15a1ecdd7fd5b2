// Stands in for the toolkit's table row (Teigha.DatabaseServices.Row): its height in its table.
namespace Teigha.DatabaseServices
{
	public class Row
	{
		readonly Table table;
		readonly int index;

		internal Row(Table table, int index)
		{
			this.table = table;
			this.index = index;
		}

		public double Height
		{
			get => table.RowHeight(index);
			set => table.SetRowHeight(index, value);
		}
	}
}
