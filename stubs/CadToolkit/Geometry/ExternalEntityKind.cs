// Stands in for the drawing toolkit's kinds of external geometry (Teigha.Geometry).
namespace Teigha.Geometry
{
	public enum ExternalEntityKind
	{
		DefaultEntityKind,
		NoOwnership
	}
}
