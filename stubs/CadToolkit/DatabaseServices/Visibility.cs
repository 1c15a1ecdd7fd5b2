// Stands in for the toolkit's visibility of an object (Teigha.DatabaseServices.Visibility).
namespace Teigha.DatabaseServices
{
	public enum Visibility
	{
		Visible
	}
}
