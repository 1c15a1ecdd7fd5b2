// Stands in for the toolkit's range of table cells (Teigha.DatabaseServices.CellRange).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
	/// <summary>A range of a table's cells, from its top left cell to its bottom right one.</summary>
	public partial class CellRange : IEnumerable<CellReference>
	{
		readonly Table table;

		internal CellRange(Table table, int topRow, int leftColumn, int bottomRow, int rightColumn)
		{
			this.table = table;
			TopRow = topRow;
			LeftColumn = leftColumn;
			BottomRow = bottomRow;
			RightColumn = rightColumn;
		}

		public static CellRange Create(Table table, int topRow, int leftColumn, int bottomRow, int rightColumn)
		{
			return new CellRange(table, topRow, leftColumn, bottomRow, rightColumn);
		}

		public int TopRow { get; }
		public int LeftColumn { get; }
		public int BottomRow { get; }
		public int RightColumn { get; }

		/// <summary>The cell at the row and column of the table.</summary>
		public Cell this[int row, int column] => new Cell(table, row, column);

		/// <summary>The text of the range's top left cell; set, of each of its cells.</summary>
		public string TextString
		{
			get => table.TextOf(TopRow, LeftColumn);
			set => Each(cell => table.SetText(cell, value));
		}

		/// <summary>The text height of the cells when they all have the same one, else null.</summary>
		public double? TextHeight
		{
			get
			{
				double?[] heights = this.Select(cell => table.TextHeightOf(cell)).Distinct().ToArray();
				return heights.Length == 1 ? heights[0] : null;
			}
			set => Each(cell => table.SetTextHeight(cell, value));
		}

		/// <summary>True when the range lies in one merged range of the table, false when none of its cells is merged, else null.</summary>
		public bool? IsMerged
		{
			get
			{
				if (table.MergedRanges.Any(merged => merged.Holds(this)))
					return true;
				return this.Any(cell => table.MergedRanges.Any(merged => merged.Holds(cell.Row, cell.Column))) ? (bool?)null : false;
			}
		}

		/// <summary>The content of the range's top left cell: its text.</summary>
		public object Value => table.TextOf(TopRow, LeftColumn);

		/// <summary>The state of the range's top left cell; set, of each of its cells.</summary>
		public CellStates State
		{
			get => table.CellOf(TopRow, LeftColumn).State;
			set => Each(cell => table.CellOf(cell.Row, cell.Column).State = value);
		}

		internal bool Holds(CellRange range) => Holds(range.TopRow, range.LeftColumn) && Holds(range.BottomRow, range.RightColumn);

		internal bool Holds(int row, int column) => row >= TopRow && row <= BottomRow && column >= LeftColumn && column <= RightColumn;

		void Each(System.Action<CellReference> action)
		{
			foreach (CellReference cell in this)
				action(cell);
		}

		public IEnumerator<CellReference> GetEnumerator()
		{
			for (int row = TopRow; row <= BottomRow; row++)
				for (int column = LeftColumn; column <= RightColumn; column++)
					yield return new CellReference(row, column);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>The alignment of the cells when they all have the same one, else null; set, each cell's own.</summary>
		public CellAlignment? Alignment
		{
			get
			{
				CellAlignment[] alignments = this.Select(cell => table.Alignment(cell.Row, cell.Column)).Distinct().ToArray();
				return alignments.Length == 1 ? alignments[0] : (CellAlignment?)null;
			}
			set => Each(cell => table.CellOf(cell.Row, cell.Column).Alignment = value);
		}
	}
}
