// Stands in for the toolkit's multileader text alignments (Teigha.DatabaseServices.TextAlignmentType).
namespace Teigha.DatabaseServices
{
	public enum TextAlignmentType
	{
		LeftAlignment
	}
}
