// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): the linetype ByLayer.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		public ObjectId ByLayerLinetype => SymbolTable.RecordId(this, LinetypeTableId, "ByLayer");
	}
}
