// Stands in for the toolkit's multileader content kinds (Teigha.DatabaseServices.ContentType).
namespace Teigha.DatabaseServices
{
	public enum ContentType
	{
		BlockContent = 1,
		MTextContent = 2
	}
}
