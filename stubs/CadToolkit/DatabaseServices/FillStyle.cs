// Stands in for the toolkit's plot style fills (Teigha.DatabaseServices.FillStyle).
namespace Teigha.DatabaseServices
{
	public enum FillStyle
	{
		UseObject
	}
}
