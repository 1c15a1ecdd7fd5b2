// Stands in for the toolkit's database (Teigha.DatabaseServices): its table of registered applications.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>The table of registered applications; made the first time it is asked for.</summary>
		public ObjectId RegAppTableId => TableId(typeof(RegAppTable)).IsNull ? AddTable(new RegAppTable()).ObjectId : TableId(typeof(RegAppTable));
	}
}
