// Stands in for the toolkit's kinds of filer (Teigha.DatabaseServices.FilerType): what a filer is used for.
namespace Teigha.DatabaseServices
{
	public enum FilerType
	{
		FileFiler,
		CopyFiler,
		UndoFiler,
		BagFiler,
		IdXlateFiler,
		PageFiler,
		DeepCloneFiler,
		IdFiler,
		PurgeFiler,
		WblockCloneFiler
	}
}
