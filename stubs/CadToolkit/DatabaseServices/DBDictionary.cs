// Stands in for the toolkit's dictionary (Teigha.DatabaseServices.DBDictionary): named entries of objects it owns.
using System;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public partial class DBDictionary : DBObject
	{
		readonly Dictionary<string, ObjectId> entries = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

		public DBDictionary() : base(IntPtr.Zero, true)
		{
		}

		public bool Contains(string entryName)
		{
			return entries.ContainsKey(entryName);
		}

		public ObjectId GetAt(string entryName)
		{
			return entries[entryName];
		}

		/// <summary>Puts the object under the name; an object not yet in the database is added to it, owned by this dictionary.</summary>
		public ObjectId SetAt(string searchKey, DBObject newValue)
		{
			return entries[searchKey] = newValue.ObjectId.IsNull ? Take(newValue) : newValue.ObjectId;
		}

		public ObjectId Remove(string key)
		{
			ObjectId id = entries[key];
			entries.Remove(key);
			return id;
		}
	}
}
