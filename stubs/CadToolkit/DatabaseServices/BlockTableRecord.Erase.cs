// Stands in for the toolkit's block (Teigha.DatabaseServices.BlockTableRecord): what erasing an entity needs beside SymbolTables.cs.
namespace Teigha.DatabaseServices
{
	public partial class BlockTableRecord
	{
		internal override void Disown(DBObject obj)
		{
			entities.Remove(obj.ObjectId);
		}
	}
}
