// Stands in for the toolkit's plot style line joins (Teigha.DatabaseServices.LineJoinStyle).
namespace Teigha.DatabaseServices
{
	public enum LineJoinStyle
	{
		Diamond
	}
}
