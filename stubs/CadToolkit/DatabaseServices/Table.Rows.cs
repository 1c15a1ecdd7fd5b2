// Stands in for the toolkit's table (Teigha.DatabaseServices.Table): its rows and columns one by one, inserted, deleted and copied.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A row's least height is its cells' tallest text and the margins above and below it; a column's
	/// least width is the margins either side (text layout is not modelled). Inserted rows and columns
	/// push the later ones and their cells on; deleted ones take their cells with them.
	/// </summary>
	public partial class Table
	{
		public double RowHeight(int row) => rowHeights[row];
		public double ColumnWidth(int column) => columnWidths[column];
		internal void SetRowHeight(int row, double height) => rowHeights[row] = height;
		internal void SetColumnWidth(int column, double width) => columnWidths[column] = width;

		public double MinimumRowHeight(int row)
		{
			double text = Enumerable.Range(0, NumColumns).Select(column => TextHeightOf(new CellReference(row, column)) ?? 0).DefaultIfEmpty(0).Max();
			return text + 2 * VerticalCellMargin;
		}

		public double MinimumColumnWidth(int column) => 2 * HorizontalCellMargin;

		/// <summary>The table's block follows its sizes as they are set, so there is nothing to make again.</summary>
		public void RecomputeTableBlock(bool forceUpdate)
		{
		}

		public bool CanInsertRow(int row) => row >= 0 && row <= NumRows;
		public bool CanInsertColumn(int column) => column >= 0 && column <= NumColumns;
		public bool CanDeleteRows(int row, int count) => row >= 0 && count > 0 && row + count <= NumRows && count < NumRows;
		public bool CanDeleteColumns(int column, int count) => column >= 0 && count > 0 && column + count <= NumColumns && count < NumColumns;

		public void InsertRows(int row, double height, int count)
		{
			rowHeights.InsertRange(row, Enumerable.Repeat(height, count));
			ShiftCells(true, row, count);
		}

		public void InsertColumns(int column, double width, int count)
		{
			columnWidths.InsertRange(column, Enumerable.Repeat(width, count));
			ShiftCells(false, column, count);
		}

		/// <summary>Inserts columns at the place given, each as wide as the column inherited from.</summary>
		public void InsertColumnsAndInherit(int column, int count, int inheritFrom)
		{
			InsertColumns(column, columnWidths[inheritFrom], count);
		}

		public void DeleteRows(int row, int count)
		{
			if (!CanDeleteRows(row, count))
				throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
			rowHeights.RemoveRange(row, count);
			ShiftCells(true, row, -count);
		}

		/// <summary>Copies the source range's cell texts into the target range, cell for cell from their top left cells.</summary>
		public void CopyFrom(Table source, TableCopyOptions options, CellRange sourceRange, CellRange targetRange)
		{
			for (int row = targetRange.TopRow; row <= targetRange.BottomRow; row++)
				for (int column = targetRange.LeftColumn; column <= targetRange.RightColumn; column++)
				{
					int sourceRow = sourceRange.TopRow + row - targetRange.TopRow, sourceColumn = sourceRange.LeftColumn + column - targetRange.LeftColumn;
					if (sourceRow <= sourceRange.BottomRow && sourceColumn <= sourceRange.RightColumn)
						texts[(row, column)] = source.TextOf(sourceRow, sourceColumn);
				}
		}

		/// <summary>Moves the cells at and after the place along by the count (back, and dropped where deleted, when it is less than 0).</summary>
		void ShiftCells(bool rows, int at, int count)
		{
			Shift(texts, rows, at, count);
			Shift(textHeights, rows, at, count);
			Shift(cells, rows, at, count);
		}

		static void Shift<T>(Dictionary<(int Row, int Column), T> values, bool rows, int at, int count)
		{
			var moved = new Dictionary<(int, int), T>();
			foreach (var entry in values)
			{
				int place = rows ? entry.Key.Row : entry.Key.Column;
				if (place < at)
					moved[entry.Key] = entry.Value;
				else if (count > 0 || place >= at - count)
					moved[rows ? (entry.Key.Row + count, entry.Key.Column) : (entry.Key.Row, entry.Key.Column + count)] = entry.Value;
			}
			values.Clear();
			foreach (var entry in moved)
				values[entry.Key] = entry.Value;
		}
	}
}
