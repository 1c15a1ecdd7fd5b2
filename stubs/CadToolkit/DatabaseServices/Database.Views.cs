// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): its tables of views and of user coordinate systems.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		public ObjectId ViewTableId => TableOrNew<ViewTable>();
		public ObjectId UcsTableId => TableOrNew<UcsTable>();
	}
}
