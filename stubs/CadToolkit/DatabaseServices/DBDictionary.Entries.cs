// Stands in for the toolkit's dictionary (Teigha.DatabaseServices.DBDictionary): walking its entries, letting an erased one go, and its entries in the drawing file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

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

		internal override void Disown(DBObject obj)
		{
			foreach (string key in entries.Where(entry => entry.Value == obj.ObjectId).Select(entry => entry.Key).ToList())
				entries.Remove(key);
		}

		/// <summary>The entries in the drawing file: name=handle, one a line.</summary>
		[Saved]
		internal string Entries
		{
			get => entries.Count == 0 ? null : String.Join("\n", entries.Select(entry => entry.Key + "=" + entry.Value.Handle));
			set
			{
				foreach (string line in value.Split('\n'))
				{
					int equals = line.LastIndexOf('=');
					entries[line.Substring(0, equals)] = Database.IdOf(Convert.ToInt64(line.Substring(equals + 1), 16));
				}
			}
		}
	}
}
