// Stands in for the toolkit's symbol table (Teigha.DatabaseServices.SymbolTable): what erasing a record needs beside SymbolTables.cs.
namespace Teigha.DatabaseServices
{
	public abstract partial class SymbolTable
	{
		internal override void Disown(DBObject obj)
		{
			records.Remove(obj.ObjectId);
		}
	}
}
