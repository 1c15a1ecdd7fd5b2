// Stands in for the toolkit's angle formats (Teigha.Runtime.AngularUnitFormat), numbered as the AUNITS system variable.
namespace Teigha.Runtime
{
	public enum AngularUnitFormat
	{
		Current = -1,
		Degrees = 0,
		DegreesMinutesSeconds = 1,
		Grads = 2,
		Radians = 3,
		Surveyors = 4
	}
}
