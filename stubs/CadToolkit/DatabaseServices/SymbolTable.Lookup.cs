// Stands in for the toolkit's symbol tables (Teigha.DatabaseServices.SymbolTable): a record named by an entity, by id and by name.
namespace Teigha.DatabaseServices
{
	public abstract partial class SymbolTable
	{
		/// <summary>The record of the name in the table; Null when there is no drawing, no table or no such record.</summary>
		internal static ObjectId RecordId(Database database, ObjectId tableId, string name)
		{
			if (database == null || tableId.IsNull)
				return ObjectId.Null;
			var table = (SymbolTable)database.Find(tableId);
			return table.Has(name) ? table[name] : ObjectId.Null;
		}

		/// <summary>The record's name; the given name for Null.</summary>
		internal static string RecordName(ObjectId id, string otherwise)
		{
			return id.IsNull ? otherwise : ((SymbolTableRecord)id.Database.Find(id)).Name;
		}
	}
}
