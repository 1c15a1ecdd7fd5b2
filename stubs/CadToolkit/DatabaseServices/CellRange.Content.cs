// Stands in for the toolkit's range of table cells (Teigha.DatabaseServices.CellRange): the text style and colour of its content.
using System.Linq;
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	public partial class CellRange
	{
		/// <summary>The text style of the range's top left cell; set, of each of its cells.</summary>
		public ObjectId TextStyleId
		{
			get => table.TextStyleOf(TopRow, LeftColumn);
			set => Each(cell => table.SetTextStyle(cell.Row, cell.Column, value));
		}

		/// <summary>The content colour of the range's top left cell; set, of each of its cells.</summary>
		public Color ContentColor
		{
			get => table.ContentColor(TopRow, LeftColumn);
			set => Each(cell => table.SetContentColor(cell.Row, cell.Column, value));
		}
	}
}
