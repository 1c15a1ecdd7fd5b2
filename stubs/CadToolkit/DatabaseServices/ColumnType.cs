// Stands in for the toolkit's text column kinds (Teigha.DatabaseServices.ColumnType).
namespace Teigha.DatabaseServices
{
	public enum ColumnType
	{
		NoColumns,
		StaticColumns,
		DynamicColumns
	}
}
