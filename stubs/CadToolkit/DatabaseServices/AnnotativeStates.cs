// Stands in for the toolkit's annotative states (Teigha.DatabaseServices.AnnotativeStates).
namespace Teigha.DatabaseServices
{
	public enum AnnotativeStates
	{
		NotApplicable,
		False,
		True,
		Incompatible
	}
}
