// Stands in for the toolkit's units of a dynamic block property (Teigha.DatabaseServices.DynamicBlockReferencePropertyUnitsType): the values its callers name.
namespace Teigha.DatabaseServices
{
	public enum DynamicBlockReferencePropertyUnitsType
	{
		NoUnits
	}
}
