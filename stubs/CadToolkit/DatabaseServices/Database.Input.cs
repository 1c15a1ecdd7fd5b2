// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): the linetype ByLayer, and closing the drawing file.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		public ObjectId ByLayerLinetype => SymbolTable.RecordId(this, LinetypeTableId, "ByLayer");

		/// <summary>The stand-in reads the whole file at once and keeps nothing open: there is nothing more to read.</summary>
		public void CloseInput(bool closeFile)
		{
		}
	}
}
