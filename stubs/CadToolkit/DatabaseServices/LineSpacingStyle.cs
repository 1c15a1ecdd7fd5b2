// Stands in for the toolkit's LineSpacingStyle values (Teigha.DatabaseServices.LineSpacingStyle).
namespace Teigha.DatabaseServices
{
	public enum LineSpacingStyle
	{
		AtLeast = 1
	}
}
