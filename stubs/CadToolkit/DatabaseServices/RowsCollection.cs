// Stands in for the toolkit's table rows (Teigha.DatabaseServices.RowsCollection).
namespace Teigha.DatabaseServices
{
	/// <summary>A table's rows.</summary>
	public class RowsCollection
	{
		internal RowsCollection()
		{
		}
	}
}
