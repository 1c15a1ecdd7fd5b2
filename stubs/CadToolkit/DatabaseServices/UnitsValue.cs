// Stands in for the toolkit's drawing units (Teigha.DatabaseServices.UnitsValue).
namespace Teigha.DatabaseServices
{
	public enum UnitsValue
	{
		Undefined,
		Inches,
		Feet,
		Miles,
		Millimeters,
		Centimeters,
		Meters,
		Kilometers,
		MicroInches,
		Mils,
		Yards,
		Angstroms,
		Nanometers,
		Microns,
		Decimeters
	}
}
