// Stands in for the toolkit's kinds of associated rotated dimension (Teigha.DatabaseServices.RotatedDimType).
namespace Teigha.DatabaseServices
{
	public enum RotatedDimType
	{
		Dim_Unknown,
		Dim_Horizontal
	}
}
