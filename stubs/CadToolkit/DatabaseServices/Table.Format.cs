// Stands in for the toolkit's table (Teigha.DatabaseServices.Table): its cells' text, alignment, colours, states, blocks and types, and its style.
using System.Collections.Generic;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A cell takes a value set on it; else one set on its whole row (column -1); else one set on its
	/// whole column (row -1); else the one set for its kind of row: the first row is the title row and the
	/// next the header row, unless suppressed, and the rest are data rows. Rows are aligned top left and
	/// coloured by block until set. A cell is a text cell unless it holds no text and was made another kind.
	/// </summary>
	public partial class Table
	{
		readonly Dictionary<(int Row, int Column), Cell> cells = new Dictionary<(int, int), Cell>();
		readonly Dictionary<RowType, CellAlignment> rowAlignments = new Dictionary<RowType, CellAlignment>();
		readonly Dictionary<RowType, Color> rowBackgrounds = new Dictionary<RowType, Color>();
		readonly Dictionary<RowType, Color> rowContents = new Dictionary<RowType, Color>();

		internal sealed class Cell
		{
			public CellAlignment? Alignment;
			public Color BackgroundColor, ContentColor;
			public CellStates State;
			public double BlockRotation, BlockScale = 1;
			public ObjectId BlockTableRecordId;
			public TableCellType? Type;
			public ObjectId DataLink;
		}

		public ObjectId TableStyle { get; set; }

		/// <summary>The name of the table's style; a table with no style has none (eNullObjectId).</summary>
		public string TableStyleName
		{
			get
			{
				if (TableStyle.IsNull)
					throw new Runtime.Exception(Runtime.ErrorStatus.NullObjectId);
				return ((TableStyle)TableStyle.Open(OpenMode.ForRead)).Name;
			}
		}

		/// <summary>Takes the drawing's defaults, its current table style among them.</summary>
		public override void SetDatabaseDefaults(Database database)
		{
			base.SetDatabaseDefaults(database);
			TableStyle = database.Tablestyle;
		}

		internal Cell CellOf(int row, int column)
		{
			if (!cells.TryGetValue((row, column), out Cell cell))
				cells[(row, column)] = cell = new Cell();
			return cell;
		}

		public void SetTextString(int row, int column, string text) => SetText(new CellReference(row, column), text);

		internal RowType RowTypeOf(int row)
		{
			int first = 0;
			if (!IsTitleSuppressed && row == first++)
				return RowType.TitleRow;
			return !IsHeaderSuppressed && row == first ? RowType.HeaderRow : RowType.DataRow;
		}

		T Lookup<T>(int row, int column, System.Func<Cell, T> value, T byRowType) where T : class
		{
			foreach (var key in new[] { (row, column), (row, -1), (-1, column) })
				if (cells.TryGetValue(key, out Cell cell) && value(cell) != null)
					return value(cell);
			return byRowType;
		}

		public CellAlignment Alignment(RowType rowType) => rowAlignments.TryGetValue(rowType, out CellAlignment alignment) ? alignment : CellAlignment.TopLeft;
		public Color BackgroundColor(RowType rowType) => rowBackgrounds.TryGetValue(rowType, out Color color) ? color : Color.FromColorIndex(ColorMethod.ByBlock, 0);
		public Color ContentColor(RowType rowType) => rowContents.TryGetValue(rowType, out Color color) ? color : Color.FromColorIndex(ColorMethod.ByBlock, 0);

		public CellAlignment Alignment(int row, int column) => (CellAlignment)Lookup<object>(row, column, cell => cell.Alignment, Alignment(RowTypeOf(row)));
		public Color BackgroundColor(int row, int column) => Lookup(row, column, cell => cell.BackgroundColor, BackgroundColor(RowTypeOf(row)));
		public Color ContentColor(int row, int column) => Lookup(row, column, cell => cell.ContentColor, ContentColor(RowTypeOf(row)));

		/// <summary>Sets the value for each kind of row named in the flags.</summary>
		public void SetAlignment(CellAlignment alignment, int rowTypes) => ForRowTypes(rowTypes, type => rowAlignments[type] = alignment);
		public void SetBackgroundColor(Color color, int rowTypes) => ForRowTypes(rowTypes, type => rowBackgrounds[type] = color);
		public void SetContentColor(Color color, int rowTypes) => ForRowTypes(rowTypes, type => rowContents[type] = color);

		public void SetAlignment(int row, int column, CellAlignment alignment) => CellOf(row, column).Alignment = alignment;
		public void SetBackgroundColor(int row, int column, Color color) => CellOf(row, column).BackgroundColor = color;
		public void SetContentColor(int row, int column, Color color) => CellOf(row, column).ContentColor = color;

		public double BlockRotation(int row, int column) => CellOf(row, column).BlockRotation;
		public double BlockScale(int row, int column) => CellOf(row, column).BlockScale;
		public void SetBlockRotation(int row, int column, double rotation) => CellOf(row, column).BlockRotation = rotation;
		public void SetBlockScale(int row, int column, double scale) => CellOf(row, column).BlockScale = scale;
		public ObjectId BlockTableRecordId(int row, int column) => CellOf(row, column).BlockTableRecordId;

		/// <summary>The cell's own settings; the stand-in keeps them on the cell, not as cell style overrides, so there are none.</summary>
		public CellStyleMap CellStyleOverrides(int row, int column) => new CellStyleMap();

		public TableCellType CellType(int row, int column) => TextOf(row, column).Length > 0 ? TableCellType.TextCell : CellOf(row, column).Type ?? TableCellType.TextCell;
		public void SetCellType(int row, int column, TableCellType type) => CellOf(row, column).Type = type;

		/// <summary>The point of the cell its content is attached at: the corner, side middle or centre its alignment names, inside the margins.</summary>
		public Point3d AttachmentPoint(int row, int column)
		{
			int alignment = (int)Alignment(row, column) - 1;
			double left = 0, top = 0;
			for (int i = 0; i < column; i++)
				left += columnWidths[i];
			for (int i = 0; i < row; i++)
				top += rowHeights[i];
			double width = columnWidths[column] - 2 * HorizontalCellMargin, height = rowHeights[row] - 2 * VerticalCellMargin;
			double x = left + HorizontalCellMargin + width * (alignment % 3) / 2, y = top + VerticalCellMargin + height * (alignment / 3) / 2;
			Vector3d across = Direction, down = -Normal.CrossProduct(across).GetNormal();
			return Position + across * x + down * y;
		}

		static void ForRowTypes(int rowTypes, System.Action<RowType> set)
		{
			foreach (RowType type in new[] { RowType.DataRow, RowType.TitleRow, RowType.HeaderRow })
				if ((rowTypes & (int)type) != 0)
					set(type);
		}
	}
}
