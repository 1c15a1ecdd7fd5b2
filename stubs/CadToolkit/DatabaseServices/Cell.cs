// Stands in for the toolkit's table cell (Teigha.DatabaseServices.Cell).
namespace Teigha.DatabaseServices
{
	public class Cell
	{
		internal Cell()
		{
			TextString = "";
			Alignment = CellAlignment.TopLeft;
		}

		public string TextString { get; set; }
		public double TextHeight { get; set; }
		public CellAlignment Alignment { get; set; }
	}
}
