// Stands in for the toolkit's table (Teigha.DatabaseServices.Table): its rows and columns, its cells' alignment, and its grid in the drawing file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class Table
	{
		readonly Dictionary<(int, int), CellAlignment> alignments = new Dictionary<(int, int), CellAlignment>();

		internal Row RowAt(int index) => new Row(rowHeights, index);
		internal Column ColumnAt(int index) => new Column(columnWidths, index);

		/// <summary>A cell is aligned top left until set otherwise.</summary>
		internal CellAlignment AlignmentOf(CellReference cell) => alignments.TryGetValue((cell.Row, cell.Column), out CellAlignment alignment) ? alignment : CellAlignment.TopLeft;

		internal void SetAlignment(CellReference cell, CellAlignment? alignment)
		{
			if (alignment.HasValue)
				alignments[(cell.Row, cell.Column)] = alignment.Value;
			else
				alignments.Remove((cell.Row, cell.Column));
		}

		/// <summary>
		/// The grid in the drawing file: the column widths, the row heights, then one line per row of
		/// its cells split by tabs, each cell as its own text height (empty for none),alignment,text.
		/// </summary>
		[Saved]
		internal string Grid
		{
			get
			{
				if (rowHeights.Count == 0)
					return null;
				var lines = new List<string> { Numbers(columnWidths), Numbers(rowHeights) };
				for (int row = 0; row < rowHeights.Count; row++)
					lines.Add(String.Join("\t", Enumerable.Range(0, columnWidths.Count).Select(column =>
						(textHeights.TryGetValue((row, column), out double height) ? Numbers(new[] { height }) : "") + "," +
						(int)AlignmentOf(new CellReference(row, column)) + "," + TextOf(row, column))));
				return String.Join("\n", lines);
			}
			set
			{
				string[] lines = value.Split('\n');
				double[] widths = SavedAttribute.Split(lines[0]).FirstOrDefault() ?? new double[0];
				double[] heights = SavedAttribute.Split(lines[1]).FirstOrDefault() ?? new double[0];
				SetSize(heights.Length, widths.Length);
				for (int row = 0; row < heights.Length; row++)
					rowHeights[row] = heights[row];
				for (int column = 0; column < widths.Length; column++)
					columnWidths[column] = widths[column];
				for (int row = 0; row < heights.Length; row++)
				{
					string[] cells = lines[row + 2].Split('\t');
					for (int column = 0; column < widths.Length; column++)
					{
						string[] parts = cells[column].Split(new[] { ',' }, 3);
						var cell = new CellReference(row, column);
						SetTextHeight(cell, parts[0].Length == 0 ? (double?)null : Double.Parse(parts[0], CultureInfo.InvariantCulture));
						SetAlignment(cell, (CellAlignment)Int32.Parse(parts[1], CultureInfo.InvariantCulture));
						SetText(cell, parts[2]);
					}
				}
			}
		}

		static string Numbers(IEnumerable<double> numbers)
		{
			return SavedAttribute.Join(new[] { numbers.ToArray() });
		}
	}
}
