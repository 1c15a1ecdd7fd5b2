// Stands in for the toolkit's multileader text angles (Teigha.DatabaseServices.TextAngleType).
namespace Teigha.DatabaseServices
{
	public enum TextAngleType
	{
		InsertAngle,
		HorizontalAngle
	}
}
