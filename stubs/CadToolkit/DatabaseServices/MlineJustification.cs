// Stands in for the toolkit's multiline justifications (Teigha.DatabaseServices.MlineJustification).
namespace Teigha.DatabaseServices
{
	public enum MlineJustification
	{
		Top,
		Zero,
		Bottom
	}
}
