// Stands in for the toolkit's units of an image (Teigha.DatabaseServices.Unit).
namespace Teigha.DatabaseServices
{
	public enum Unit
	{
		None,
		Millimeter
	}
}
