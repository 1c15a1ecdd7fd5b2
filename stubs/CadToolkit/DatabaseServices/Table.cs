// Stands in for the toolkit's table (Teigha.DatabaseServices.Table).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A table: a block reference of rows and columns of text cells. The stand-in keeps its sizes, settings and cells.</summary>
	public class Table : BlockReference
	{
		readonly List<Column> columns = new List<Column>();
		readonly List<Row> rows = new List<Row>();
		Cell[,] cells = new Cell[0, 0];

		public int NumRows { get; set; }
		public int NumColumns { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public double MinimumTableWidth { get; set; }
		public double MinimumTableHeight { get; set; }
		public double HorizontalCellMargin { get; set; } = 0.06;
		public double VerticalCellMargin { get; set; } = 0.06;
		public Vector3d Direction { get; set; } = new Vector3d(1, 0, 0);
		public FlowDirection FlowDirection { get; set; }
		public bool IsTitleSuppressed { get; set; }
		public bool IsHeaderSuppressed { get; set; }
		public bool BreakEnabled { get; set; }
		public TableBreakFlowDirection BreakFlowDirection { get; set; }
		public TableBreakOptions BreakOptions { get; set; }

		/// <summary>Nothing is picked in a console: a table has no sub-selection.</summary>
		public bool HasSubSelection => false;
		public CellRange SubSelection => null;

		public CellRange Cells => new CellRange(cells);
		public ColumnsCollection Columns => new ColumnsCollection(columns);
		public RowsCollection Rows => new RowsCollection(rows);

		/// <summary>Makes the table the size given, keeping the cells that stay.</summary>
		public void SetSize(int numRows, int numColumns)
		{
			var resized = new Cell[numRows, numColumns];
			for (int row = 0; row < numRows; row++)
				for (int column = 0; column < numColumns; column++)
					resized[row, column] = row < cells.GetLength(0) && column < cells.GetLength(1) ? cells[row, column] : new Cell();
			cells = resized;
			while (rows.Count > numRows) rows.RemoveAt(rows.Count - 1);
			while (rows.Count < numRows) rows.Add(new Row());
			while (columns.Count > numColumns) columns.RemoveAt(columns.Count - 1);
			while (columns.Count < numColumns) columns.Add(new Column());
			NumRows = numRows;
			NumColumns = numColumns;
		}

		public override void TransformBy(Matrix3d transform)
		{
			Position = Position.TransformBy(transform);
		}

		/// <summary>
		/// The grid in the drawing file: the column widths, the row heights, then one line per row of
		/// its cells split by tabs, each cell as text height,alignment,text.
		/// </summary>
		[Saved]
		internal string Grid
		{
			get
			{
				if (rows.Count == 0)
					return null;
				var lines = new List<string> { Numbers(columns.Select(c => c.Width)), Numbers(rows.Select(r => r.Height)) };
				for (int row = 0; row < rows.Count; row++)
					lines.Add(String.Join("\t", Enumerable.Range(0, columns.Count).Select(column =>
						Numbers(new[] { cells[row, column].TextHeight }) + "," + (int)cells[row, column].Alignment + "," + cells[row, column].TextString)));
				return String.Join("\n", lines);
			}
			set
			{
				string[] lines = value.Split('\n');
				double[] widths = SavedAttribute.Split(lines[0]).FirstOrDefault() ?? new double[0];
				double[] heights = SavedAttribute.Split(lines[1]).FirstOrDefault() ?? new double[0];
				SetSize(heights.Length, widths.Length);
				for (int row = 0; row < heights.Length; row++)
				{
					rows[row].Height = heights[row];
					string[] texts = lines[row + 2].Split('\t');
					for (int column = 0; column < widths.Length; column++)
					{
						string[] parts = texts[column].Split(new[] { ',' }, 3);
						cells[row, column].TextHeight = Double.Parse(parts[0], CultureInfo.InvariantCulture);
						cells[row, column].Alignment = (CellAlignment)Int32.Parse(parts[1], CultureInfo.InvariantCulture);
						cells[row, column].TextString = parts[2];
					}
				}
				for (int column = 0; column < widths.Length; column++)
					columns[column].Width = widths[column];
			}
		}

		static string Numbers(IEnumerable<double> numbers)
		{
			return SavedAttribute.Join(new[] { numbers.ToArray() });
		}
	}
}
