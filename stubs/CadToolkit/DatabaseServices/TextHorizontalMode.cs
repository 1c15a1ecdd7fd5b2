// Stands in for the toolkit's horizontal text alignments (Teigha.DatabaseServices.TextHorizontalMode).
namespace Teigha.DatabaseServices
{
	public enum TextHorizontalMode
	{
		TextLeft,
		TextRight = 2
	}
}
