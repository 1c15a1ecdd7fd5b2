// Stands in for the toolkit's image clip boundary kinds (Teigha.DatabaseServices.ClipBoundaryType).
namespace Teigha.DatabaseServices
{
	public enum ClipBoundaryType
	{
		Rectangle = 1,
		Poly = 2
	}
}
