// Stands in for the toolkit's table columns (Teigha.DatabaseServices.ColumnsCollection).
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>A table's columns.</summary>
	public class ColumnsCollection
	{
		readonly List<Column> columns;

		internal ColumnsCollection(List<Column> columns)
		{
			this.columns = columns;
		}

		public Column this[int index] => columns[index];
		public int Count => columns.Count;
	}
}
