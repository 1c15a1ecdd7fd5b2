// Stands in for the toolkit's kinds of file searched for (Teigha.DatabaseServices.FindFileHint).
namespace Teigha.DatabaseServices
{
	public enum FindFileHint
	{
		Default
	}
}
