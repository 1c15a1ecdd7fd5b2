// Stands in for the toolkit's vertical text alignments (Teigha.DatabaseServices.TextVerticalMode).
namespace Teigha.DatabaseServices
{
	public enum TextVerticalMode
	{
		TextBase,
		TextTop = 3
	}
}
