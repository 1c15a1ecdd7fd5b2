// Stands in for the toolkit's drawing units (Teigha.DatabaseServices.UnitsValue).
namespace Teigha.DatabaseServices
{
	public enum UnitsValue
	{
		Undefined
	}
}
