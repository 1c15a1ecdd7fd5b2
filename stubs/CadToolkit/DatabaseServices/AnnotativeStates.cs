// Stands in for the toolkit's annotative states (Teigha.DatabaseServices.AnnotativeStates): whether an object scales with the annotation scale.
namespace Teigha.DatabaseServices
{
	public enum AnnotativeStates
	{
		False,
		True,
		Incompatible
	}
}
