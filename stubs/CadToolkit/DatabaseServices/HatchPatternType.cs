// Stands in for the toolkit's hatch pattern kinds (Teigha.DatabaseServices.HatchPatternType).
namespace Teigha.DatabaseServices
{
	public enum HatchPatternType
	{
		UserDefined,
		PreDefined,
		CustomDefined
	}
}
