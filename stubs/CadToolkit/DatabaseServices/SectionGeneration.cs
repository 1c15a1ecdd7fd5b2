// Stands in for the toolkit's options of section generation (Teigha.DatabaseServices.SectionGeneration).
namespace Teigha.DatabaseServices
{
	public enum SectionGeneration
	{
		DestinationNewBlock = 16
	}
}
