// Stands in for the toolkit's line weights (Teigha.DatabaseServices.LineWeight).
namespace Teigha.DatabaseServices
{
	public enum LineWeight
	{
		ByLayer = -1,
		ByBlock = -2
	}
}
