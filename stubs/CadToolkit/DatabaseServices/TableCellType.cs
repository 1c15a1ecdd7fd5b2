// Stands in for the toolkit's kinds of table cell (Teigha.DatabaseServices.TableCellType): the values its callers name.
namespace Teigha.DatabaseServices
{
	public enum TableCellType
	{
		TextCell,
		BlockCell
	}
}
