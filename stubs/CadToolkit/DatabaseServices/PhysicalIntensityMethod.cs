// Stands in for the toolkit's ways of giving a light's intensity (Teigha.DatabaseServices.PhysicalIntensityMethod).
namespace Teigha.DatabaseServices
{
	public enum PhysicalIntensityMethod
	{
		Intensity,
		Illuminance
	}
}
