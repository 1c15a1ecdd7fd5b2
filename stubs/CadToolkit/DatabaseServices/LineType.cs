// Stands in for the toolkit's plot style line patterns (Teigha.DatabaseServices.LineType).
namespace Teigha.DatabaseServices
{
	public enum LineType
	{
		Dashed
	}
}
