// Stands in for the toolkit's table (Teigha.DatabaseServices.Table): its grid in the drawing file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class Table
	{
		/// <summary>
		/// The grid in the drawing file: the column widths, the row heights, then one line per row of its
		/// cells split by tabs, each cell as its own text height,its own alignment (each empty for none),text.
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
						(cells.TryGetValue((row, column), out Cell cell) && cell.Alignment.HasValue ? ((int)cell.Alignment.Value).ToString(CultureInfo.InvariantCulture) : "") + "," +
						TextOf(row, column))));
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
					SetRowHeight(row, heights[row]);
					string[] texts = lines[row + 2].Split('\t');
					for (int column = 0; column < widths.Length; column++)
					{
						string[] parts = texts[column].Split(new[] { ',' }, 3);
						var cell = new CellReference(row, column);
						SetTextHeight(cell, parts[0].Length == 0 ? (double?)null : Double.Parse(parts[0], CultureInfo.InvariantCulture));
						if (parts[1].Length > 0)
							SetAlignment(row, column, (CellAlignment)Int32.Parse(parts[1], CultureInfo.InvariantCulture));
						SetText(cell, parts[2]);
					}
				}
				for (int column = 0; column < widths.Length; column++)
					SetColumnWidth(column, widths[column]);
			}
		}

		static string Numbers(IEnumerable<double> numbers)
		{
			return SavedAttribute.Join(new[] { numbers.ToArray() });
		}
	}
}
