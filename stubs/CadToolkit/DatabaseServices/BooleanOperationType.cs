// Stands in for the drawing toolkit's boolean operations on solids (Teigha.DatabaseServices.BooleanOperationType).
namespace Teigha.DatabaseServices
{
	public enum BooleanOperationType
	{
		BoolUnite,
		BoolIntersect,
		BoolSubtract
	}
}
