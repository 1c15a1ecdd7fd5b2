// Stands in for the toolkit's ways of copying between tables (Teigha.DatabaseServices.TableCopyOptions): the values its callers name.
namespace Teigha.DatabaseServices
{
	public enum TableCopyOptions
	{
		FillTarget
	}
}
