// Stands in for the toolkit's planarity of a curve (Teigha.DatabaseServices.Planarity).
namespace Teigha.DatabaseServices
{
	public enum Planarity
	{
		NonPlanar,
		Planar,
		Linear
	}
}
