// Stands in for the toolkit's table break options (Teigha.DatabaseServices.TableBreakOptions).
namespace Teigha.DatabaseServices
{
	public enum TableBreakOptions
	{
		None
	}
}
