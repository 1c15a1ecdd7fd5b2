// Stands in for the toolkit's lamp colour presets (Teigha.DatabaseServices.LampColorPreset).
namespace Teigha.DatabaseServices
{
	public enum LampColorPreset
	{
		Halogen
	}
}
