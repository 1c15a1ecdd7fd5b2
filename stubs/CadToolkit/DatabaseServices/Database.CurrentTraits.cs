// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): the header values new entities take their linetype scale and material from.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		public double Celtscale { get; set; } = 1;
		public ObjectId Cmaterial { get; set; }
	}
}
