// Stands in for the toolkit's table content (Teigha.DatabaseServices.TableContent): formatted table data with row heights and column widths.
using System;

namespace Teigha.DatabaseServices
{
	public class TableContent : FormattedTableData
	{
		double[] rowHeights = new double[0], columnWidths = new double[0];

		public override void SetSize(int rows, int columns)
		{
			base.SetSize(rows, columns);
			Array.Resize(ref rowHeights, rows);
			Array.Resize(ref columnWidths, columns);
		}

		public double RowHeight(int row) => rowHeights[row];
		public double ColumnWidth(int column) => columnWidths[column];
		public void SetRowHeight(int row, double height) => rowHeights[row] = height;
		public void SetColumnWidth(int column, double width) => columnWidths[column] = width;
	}
}
