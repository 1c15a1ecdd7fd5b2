// Stands in for the toolkit's table row (Teigha.DatabaseServices.Row).
namespace Teigha.DatabaseServices
{
	public class Row
	{
		internal Row()
		{
		}

		public double Height { get; set; }
	}
}
