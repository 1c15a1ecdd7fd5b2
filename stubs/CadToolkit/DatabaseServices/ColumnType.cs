// Stands in for the toolkit's ColumnType values (Teigha.DatabaseServices.ColumnType).
namespace Teigha.DatabaseServices
{
	public enum ColumnType
	{
		NoColumns
	}
}
