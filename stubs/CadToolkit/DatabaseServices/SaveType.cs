// Stands in for the toolkit's save types (Teigha.DatabaseServices.SaveType).
namespace Teigha.DatabaseServices
{
	public enum SaveType
	{
		Drawing,
		DXF,
		DXB
	}
}
