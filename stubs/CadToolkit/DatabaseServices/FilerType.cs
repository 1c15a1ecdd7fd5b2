// Stands in for the toolkit's kinds of filer (Teigha.DatabaseServices.FilerType): the values its callers name.
namespace Teigha.DatabaseServices
{
	public enum FilerType
	{
		CopyFiler,
		IdFiler
	}
}
