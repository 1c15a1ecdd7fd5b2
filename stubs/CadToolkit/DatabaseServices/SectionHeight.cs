// Stands in for the toolkit's heights of a section (Teigha.DatabaseServices.SectionHeight): the values its callers name.
namespace Teigha.DatabaseServices
{
	public enum SectionHeight
	{
		HeightAboveSectionLine,
		HeightBelowSectionLine
	}
}
