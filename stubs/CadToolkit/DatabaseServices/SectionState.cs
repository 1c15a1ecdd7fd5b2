// Stands in for the toolkit's section states (Teigha.DatabaseServices.SectionState).
namespace Teigha.DatabaseServices
{
	public enum SectionState
	{
		Plane = 1
	}
}
