// Stands in for the toolkit's table columns (Teigha.DatabaseServices.ColumnsCollection).
namespace Teigha.DatabaseServices
{
	/// <summary>A table's columns.</summary>
	public class ColumnsCollection
	{
		internal ColumnsCollection()
		{
		}
	}
}
