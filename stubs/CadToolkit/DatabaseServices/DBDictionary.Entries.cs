// Stands in for the toolkit's dictionary (Teigha.DatabaseServices.DBDictionary): walking its entries.
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public partial class DBDictionary : IEnumerable<DBDictionaryEntry>
	{
		public IEnumerator<DBDictionaryEntry> GetEnumerator()
		{
			foreach (KeyValuePair<string, ObjectId> entry in entries)
				yield return new DBDictionaryEntry(entry.Key, entry.Value);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
