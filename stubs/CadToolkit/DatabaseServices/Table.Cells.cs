// Stands in for the toolkit's table (Teigha.DatabaseServices.Table): its size, cells, merges and layout.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Rows run down from Position and columns along Direction, each of its own height or width. A cell
	/// with no text height of its own has the drawing's text size.
	/// </summary>
	public partial class Table
	{
		readonly List<double> rowHeights = new List<double>();
		readonly List<double> columnWidths = new List<double>();
		readonly Dictionary<(int, int), string> texts = new Dictionary<(int, int), string>();
		readonly Dictionary<(int, int), double> textHeights = new Dictionary<(int, int), double>();

		internal List<CellRange> MergedRanges { get; } = new List<CellRange>();

		public void SetSize(int rows, int columns)
		{
			NumRows = rows;
			NumColumns = columns;
			Resize(rowHeights, rows);
			Resize(columnWidths, columns);
		}

		public void SetRowHeight(double height)
		{
			for (int i = 0; i < rowHeights.Count; i++)
				rowHeights[i] = height;
		}

		public void SetColumnWidth(double width)
		{
			for (int i = 0; i < columnWidths.Count; i++)
				columnWidths[i] = width;
		}

		/// <summary>The layout follows the sizes as they are set, so there is nothing left to work out.</summary>
		public void GenerateLayout()
		{
		}

		public void MergeCells(CellRange range)
		{
			MergedRanges.Add(range);
		}

		/// <summary>The cell under the point, in the table's plane.</summary>
		public TableHitTestInfo HitTest(Point3d point, Vector3d viewVector)
		{
			Vector3d offset = point - Position, across = Direction.GetNormal(), up = Normal.CrossProduct(across).GetNormal();
			return new TableHitTestInfo(Index(rowHeights, -offset.DotProduct(up)), Index(columnWidths, offset.DotProduct(across)));
		}

		internal string TextOf(int row, int column) => texts.TryGetValue((row, column), out string text) ? text : "";
		internal void SetText(CellReference cell, string text)
		{
			if ((CellOf(cell.Row, cell.Column).State & CellStates.ContentReadOnly) != 0)
				throw new Runtime.Exception(Runtime.ErrorStatus.LockViolation);
			texts[(cell.Row, cell.Column)] = text;
		}
		internal double? TextHeightOf(CellReference cell) => textHeights.TryGetValue((cell.Row, cell.Column), out double height) ? height : Database?.Textsize;

		internal void SetTextHeight(CellReference cell, double? height)
		{
			if (height.HasValue)
				textHeights[(cell.Row, cell.Column)] = height.Value;
			else
				textHeights.Remove((cell.Row, cell.Column));
		}

		static void Resize(List<double> sizes, int count)
		{
			while (sizes.Count > count)
				sizes.RemoveAt(sizes.Count - 1);
			while (sizes.Count < count)
				sizes.Add(sizes.Count == 0 ? 1 : sizes[sizes.Count - 1]);
		}

		/// <summary>The place of the size that the distance falls in, counting the sizes from 0; -1 outside them all.</summary>
		static int Index(List<double> sizes, double distance)
		{
			double edge = 0;
			for (int i = 0; i < sizes.Count; i++)
			{
				if (distance >= edge && distance < edge + sizes[i])
					return i;
				edge += sizes[i];
			}
			return -1;
		}
	}
}
