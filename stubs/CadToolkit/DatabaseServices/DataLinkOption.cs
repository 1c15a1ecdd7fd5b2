// Stands in for the toolkit's options of a data link (Teigha.DatabaseServices.DataLinkOption): the values its callers name.
namespace Teigha.DatabaseServices
{
	public enum DataLinkOption
	{
		PersistCache
	}
}
