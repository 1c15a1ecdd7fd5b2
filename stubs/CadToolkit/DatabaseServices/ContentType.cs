// Stands in for the toolkit's multileader content types (Teigha.DatabaseServices.ContentType).
namespace Teigha.DatabaseServices
{
	public enum ContentType
	{
		NoneContent,
		BlockContent,
		MTextContent,
		ToleranceContent
	}
}
