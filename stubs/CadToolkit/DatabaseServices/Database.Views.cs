// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): its table of views.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		public ObjectId ViewTableId => TableOrNew<ViewTable>();
	}
}
