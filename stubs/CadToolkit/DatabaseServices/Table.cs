// Stands in for the toolkit's table (Teigha.DatabaseServices.Table).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A table: a block reference of rows and columns. The stand-in keeps its sizes and settings, and its cells' text and look.</summary>
	public partial class Table : BlockReference
	{
		public int NumRows
		{
			get => rowHeights.Count;
			set => Resize(rowHeights, value);
		}

		public int NumColumns
		{
			get => columnWidths.Count;
			set => Resize(columnWidths, value);
		}

		public double Width { get; set; }
		public double Height { get; set; }
		public double MinimumTableWidth { get; set; }
		public double MinimumTableHeight { get; set; }
		public double HorizontalCellMargin { get; set; } = 0.06;
		public double VerticalCellMargin { get; set; } = 0.06;
		Vector3d direction = new Vector3d(1, 0, 0);

		/// <summary>The direction of the rows, kept as a unit vector.</summary>
		public Vector3d Direction
		{
			get => direction;
			set => direction = value.GetNormal();
		}
		public FlowDirection FlowDirection { get; set; }
		public bool IsTitleSuppressed { get; set; }
		public bool IsHeaderSuppressed { get; set; }
		public bool BreakEnabled { get; set; }
		public TableBreakFlowDirection BreakFlowDirection { get; set; }
		public TableBreakOptions BreakOptions { get; set; }

		/// <summary>The cells picked in the table; none until set.</summary>
		public bool HasSubSelection => SubSelection != null;
		public CellRange SubSelection { get; set; }

		public CellRange Cells => CellRange.Create(this, 0, 0, NumRows - 1, NumColumns - 1);
		public ColumnsCollection Columns => new ColumnsCollection(this);
		public RowsCollection Rows => new RowsCollection(this);

		public override void TransformBy(Matrix3d transform)
		{
			Position = Position.TransformBy(transform);
		}
	}
}
