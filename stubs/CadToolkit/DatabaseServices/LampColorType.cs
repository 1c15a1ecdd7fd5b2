// Stands in for the toolkit's kinds of lamp colour (Teigha.DatabaseServices.LampColorType).
namespace Teigha.DatabaseServices
{
	public enum LampColorType
	{
		Kelvin,
		Preset
	}
}
