// Stands in for the toolkit's table rows (Teigha.DatabaseServices.RowsCollection).
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>A table's rows.</summary>
	public class RowsCollection
	{
		readonly List<Row> rows;

		internal RowsCollection(List<Row> rows)
		{
			this.rows = rows;
		}

		public Row this[int index] => rows[index];
		public int Count => rows.Count;
	}
}
