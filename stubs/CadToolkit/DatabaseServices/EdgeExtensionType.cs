// Stands in for the toolkit's ways of extending a surface's edges (Teigha.DatabaseServices.EdgeExtensionType).
namespace Teigha.DatabaseServices
{
	public enum EdgeExtensionType
	{
		ExtendTangent
	}
}
