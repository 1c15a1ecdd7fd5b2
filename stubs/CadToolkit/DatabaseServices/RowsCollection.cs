// Stands in for the toolkit's table rows (Teigha.DatabaseServices.RowsCollection).
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>A table's rows.</summary>
	public class RowsCollection : IEnumerable<Row>
	{
		/// <summary>
		/// Rows are new views made on each access; Count follows the table's NumRows.
		/// </summary>
		readonly Table table;

		internal RowsCollection(Table table)
		{
			this.table = table;
		}

		public int Count => table.NumRows;

		public Row this[int index] => new Row(table, index);

		public IEnumerator<Row> GetEnumerator()
		{
			for (int i = 0; i < Count; i++)
				yield return this[i];
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
