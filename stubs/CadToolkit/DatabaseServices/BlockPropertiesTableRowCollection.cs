// Stands in for the toolkit's rows of a block properties table (Teigha.DatabaseServices.BlockPropertiesTableRowCollection).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
	/// <summary>The table's rows, in order; a new row has an empty value for each column.</summary>
	public class BlockPropertiesTableRowCollection : IEnumerable<BlockPropertiesTableRow>
	{
		readonly BlockPropertiesTable table;
		readonly List<BlockPropertiesTableRow> rows = new List<BlockPropertiesTableRow>();

		internal BlockPropertiesTableRowCollection(BlockPropertiesTable table)
		{
			this.table = table;
		}

		public int Count => rows.Count;

		public BlockPropertiesTableRow this[int index] => rows[index];

		public BlockPropertiesTableRow AddItem()
		{
			var row = new BlockPropertiesTableRow(table.Columns.Select(column => new ResultBuffer()));
			rows.Add(row);
			return row;
		}

		public void Remove(int index)
		{
			rows.RemoveAt(index);
		}

		/// <summary>Orders the rows by the first value of their cell in the column, each compared as it is.</summary>
		public void Sort(BlockPropertiesTableColumn column, bool ascending)
		{
			int index = table.Columns.IndexOf(column);
			Comparison<BlockPropertiesTableRow> compare = (a, b) => Comparer.Default.Compare(First(a[index]), First(b[index]));
			var sorted = rows.OrderBy(row => row, Comparer<BlockPropertiesTableRow>.Create(ascending ? compare : (a, b) => compare(b, a))).ToList();
			rows.Clear();
			rows.AddRange(sorted);
		}

		static object First(ResultBuffer values)
		{
			TypedValue[] array = values?.AsArray();
			return array == null || array.Length == 0 ? null : array[0].Value;
		}

		public IEnumerator<BlockPropertiesTableRow> GetEnumerator()
		{
			return rows.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
