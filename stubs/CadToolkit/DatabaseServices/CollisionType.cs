// Stands in for the toolkit's collision types (Teigha.DatabaseServices.CollisionType).
namespace Teigha.DatabaseServices
{
	public enum CollisionType
	{
		Solid
	}
}
