// Stands in for the toolkit's external reference states (Teigha.DatabaseServices.XrefStatus).
namespace Teigha.DatabaseServices
{
	public enum XrefStatus
	{
		NotAnXref,
		Resolved,
		Unloaded,
		Unreferenced,
		FileNotFound,
		Unresolved
	}
}
