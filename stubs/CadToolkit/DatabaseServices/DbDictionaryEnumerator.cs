// Stands in for the toolkit's walk over a dictionary (Teigha.DatabaseServices.DbDictionaryEnumerator): its entries as they were when it began, before the first until MoveNext.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public sealed class DbDictionaryEnumerator : IEnumerator<DBDictionaryEntry>
	{
		readonly KeyValuePair<string, ObjectId>[] entries;
		int index = -1;

		internal DbDictionaryEnumerator(IEnumerable<KeyValuePair<string, ObjectId>> entries)
		{
			this.entries = entries.ToArray();
		}

		public DBDictionaryEntry Current => new DBDictionaryEntry(Key, Value);
		object IEnumerator.Current => Current;
		public string Key => entries[index].Key;
		public ObjectId Value => entries[index].Value;

		public bool MoveNext()
		{
			return ++index < entries.Length;
		}

		public void Reset()
		{
			index = -1;
		}

		public void Dispose()
		{
		}
	}
}
