// Stands in for the toolkit's symbol table (Teigha.DatabaseServices.SymbolTable): looking a name up and letting a record go, beside SymbolTables.cs.
using System;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public abstract partial class SymbolTable
	{
		public bool Has(string key)
		{
			return records.Any(id => String.Equals(((SymbolTableRecord)ObjectId.Database.Find(id)).Name, key, StringComparison.OrdinalIgnoreCase));
		}

		internal override void Disown(DBObject obj)
		{
			records.Remove(obj.ObjectId);
		}
	}
}
