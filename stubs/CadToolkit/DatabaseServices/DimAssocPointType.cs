// Stands in for the toolkit's points of an associative dimension (Teigha.DatabaseServices.DimAssocPointType).
namespace Teigha.DatabaseServices
{
	public enum DimAssocPointType
	{
		Ref1,
		Ref2,
		Ref3,
		Ref4
	}
}
