// Stands in for the toolkit's table (Teigha.DatabaseServices.Table).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A table: a block reference of rows and columns. The stand-in keeps its sizes and settings, not its cells' contents.</summary>
	public class Table : BlockReference
	{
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

		public CellRange Cells => new CellRange();
		public ColumnsCollection Columns => new ColumnsCollection();
		public RowsCollection Rows => new RowsCollection();
	}
}
