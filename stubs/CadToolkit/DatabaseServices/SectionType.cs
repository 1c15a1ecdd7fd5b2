// Stands in for the toolkit's kinds of section (Teigha.DatabaseServices.SectionType), under the names its callers use.
namespace Teigha.DatabaseServices
{
	public enum SectionType
	{
		Section2d,
		Section3d,
		LiveSection,
		k2dSection = Section2d,
		k3dSection = Section3d,
		kLiveSection = LiveSection,
		k2dSectionType = Section2d,
		k3dSectionType = Section3d,
		kLiveSectionType = LiveSection
	}
}
