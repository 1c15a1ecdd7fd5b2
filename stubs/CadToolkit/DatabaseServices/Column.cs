// Stands in for the toolkit's table column (Teigha.DatabaseServices.Column).
namespace Teigha.DatabaseServices
{
	public class Column
	{
		internal Column()
		{
		}

		public double Width { get; set; }
	}
}
