// Stands in for the toolkit's table break flow directions (Teigha.DatabaseServices.TableBreakFlowDirection).
namespace Teigha.DatabaseServices
{
	public enum TableBreakFlowDirection
	{
		Right = 1
	}
}
