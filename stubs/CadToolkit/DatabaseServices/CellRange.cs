// Stands in for the toolkit's range of table cells (Teigha.DatabaseServices.CellRange).
namespace Teigha.DatabaseServices
{
	/// <summary>A range of a table's cells.</summary>
	public class CellRange
	{
		internal CellRange()
		{
		}
	}
}
