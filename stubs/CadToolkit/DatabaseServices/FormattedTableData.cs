// Stands in for the toolkit's formatted table data (Teigha.DatabaseServices.FormattedTableData): a named grid of values with named columns.
using System;

namespace Teigha.DatabaseServices
{
	public class FormattedTableData : DBObject
	{
		object[,] values = new object[0, 0];
		string[] columnNames = new string[0];

		public FormattedTableData() : base(IntPtr.Zero, true)
		{
		}

		public string Name { get; set; } = "";
		public int NumberOfRows => values.GetLength(0);
		public int NumberOfColumns => values.GetLength(1);

		/// <summary>Makes the grid the size given, keeping the values and names that still fit.</summary>
		public virtual void SetSize(int rows, int columns)
		{
			var resized = new object[rows, columns];
			for (int row = 0; row < Math.Min(rows, NumberOfRows); row++)
				for (int column = 0; column < Math.Min(columns, NumberOfColumns); column++)
					resized[row, column] = values[row, column];
			values = resized;
			Array.Resize(ref columnNames, columns);
		}

		public void SetColumnName(int column, string name) => columnNames[column] = name;
		public string GetColumnName(int column) => columnNames[column] ?? "";

		/// <summary>The cell's value; a cell that was never set holds none.</summary>
		public object GetValue(int row, int column) => values[row, column];
	}
}
