// Stands in for the toolkit's symbol utilities (Teigha.DatabaseServices.SymbolUtilityServices).
namespace Teigha.DatabaseServices
{
	public static partial class SymbolUtilityServices
	{
		public static ObjectId GetBlockModelSpaceId(Database db)
		{
			return ((BlockTable)db.Find(db.BlockTableId))[BlockTableRecord.ModelSpace];
		}
	}
}
