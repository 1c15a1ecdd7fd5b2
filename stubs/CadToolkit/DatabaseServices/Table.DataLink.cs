// Stands in for the toolkit's table (Teigha.DatabaseServices.Table): cells filled from a data link.
namespace Teigha.DatabaseServices
{
	public partial class Table
	{
		/// <summary>Links the cell to a data link; the stand-in reads no outside data source, so the table's cells stay as they are.</summary>
		public void SetDataLink(int row, int column, ObjectId dataLinkId, bool update)
		{
			CellOf(row, column).DataLink = dataLinkId;
		}
	}
}
