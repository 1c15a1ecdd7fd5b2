// Stands in for the toolkit's table columns (Teigha.DatabaseServices.ColumnsCollection).
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>A table's columns.</summary>
	public class ColumnsCollection : IEnumerable<Column>
	{
		readonly Table table;

		internal ColumnsCollection(Table table)
		{
			this.table = table;
		}

		public int Count => table.NumColumns;

		public Column this[int index] => new Column(table, index);

		public IEnumerator<Column> GetEnumerator()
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
