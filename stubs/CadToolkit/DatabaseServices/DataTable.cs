// Stands in for the toolkit's data table (Teigha.DatabaseServices.DataTable): typed, named columns and rows of cells.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public class DataTable : DBObject
	{
		readonly List<(CellType Type, string Name)> columns = new List<(CellType, string)>();
		readonly List<DataCell[]> rows = new List<DataCell[]>();

		public DataTable() : base(IntPtr.Zero, true)
		{
		}

		public int NumColumns => columns.Count;
		public int NumRows => rows.Count;

		public void AppendColumn(CellType type, string columnName)
		{
			columns.Add((type, columnName));
		}

		/// <summary>Adds a row of cells, one a column; validated, each cell must be of its column's kind (or of none yet).</summary>
		public void AppendRow(DataCellCollection row, bool validate)
		{
			if (row.Count != columns.Count || validate && row.Where((cell, i) => cell.Type != CellType.Unknown && cell.Type != columns[i].Type).Any())
				throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
			rows.Add(row.ToArray());
		}
	}
}
