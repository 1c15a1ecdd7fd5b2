// Stands in for the toolkit's dictionary (Teigha.DatabaseServices.DBDictionary): walking its entries.
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public partial class DBDictionary : IEnumerable<DBDictionaryEntry>
	{
		public DbDictionaryEnumerator GetEnumerator()
		{
			return new DbDictionaryEnumerator(entries);
		}

		IEnumerator<DBDictionaryEntry> IEnumerable<DBDictionaryEntry>.GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
