// Stands in for the toolkit's line spacing styles (Teigha.DatabaseServices.LineSpacingStyle).
namespace Teigha.DatabaseServices
{
	public enum LineSpacingStyle
	{
		AtLeast = 1,
		Exactly = 2
	}
}
