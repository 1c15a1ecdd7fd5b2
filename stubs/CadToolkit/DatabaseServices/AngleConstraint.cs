// Stands in for the toolkit's angle steps of a leader segment (Teigha.DatabaseServices.AngleConstraint).
namespace Teigha.DatabaseServices
{
	public enum AngleConstraint
	{
		DegreesAny,
		DegreesHorz
	}
}
