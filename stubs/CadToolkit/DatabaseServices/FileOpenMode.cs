// Stands in for the drawing toolkit's ways of opening a drawing file (Teigha.DatabaseServices.FileOpenMode).
namespace Teigha.DatabaseServices
{
	public enum FileOpenMode
	{
		OpenForReadAndReadShare,
		OpenForReadAndWriteNoShare,
		OpenForReadAndAllShare,
		OpenTryForReadShare
	}
}
