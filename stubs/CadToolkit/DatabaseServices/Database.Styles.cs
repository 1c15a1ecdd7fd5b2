// Stands in for the toolkit's database (Teigha.DatabaseServices): the current text style, beside Database.cs.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		// Header values.
		public ObjectId Textstyle { get; set; }
	}
}
