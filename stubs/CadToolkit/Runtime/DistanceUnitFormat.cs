// Stands in for the toolkit's distance formats (Teigha.Runtime.DistanceUnitFormat), numbered as the LUNITS system variable.
namespace Teigha.Runtime
{
	public enum DistanceUnitFormat
	{
		Current = -1,
		Scientific = 1,
		Decimal = 2,
		Engineering = 3,
		Architectural = 4,
		Fractional = 5
	}
}
