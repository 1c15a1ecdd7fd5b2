// Stands in for the toolkit's centre mark kinds (Teigha.DatabaseServices.CenterMarkType).
namespace Teigha.DatabaseServices
{
	public enum CenterMarkType
	{
		Mark,
		Line,
		None
	}
}
