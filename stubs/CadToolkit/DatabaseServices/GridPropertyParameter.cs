// Stands in for the toolkit's settings of a grid's lines (Teigha.DatabaseServices.GridPropertyParameter).
namespace Teigha.DatabaseServices
{
	public class GridPropertyParameter
	{
		public Visibility Visibility { get; set; }
	}
}
