// Stands in for the toolkit's kinds of table row, as flags (Teigha.DatabaseServices.RowType): the values its callers name.
namespace Teigha.DatabaseServices
{
	[System.Flags]
	public enum RowType
	{
		UnknownRow = 0,
		DataRow = 1,
		TitleRow = 2,
		HeaderRow = 4
	}
}
