// Stands in for the toolkit's gradient kinds (Teigha.DatabaseServices.GradientPatternType).
namespace Teigha.DatabaseServices
{
	public enum GradientPatternType
	{
		PreDefinedGradient
	}
}
