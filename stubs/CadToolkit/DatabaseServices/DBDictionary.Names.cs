// Stands in for the toolkit's dictionary (Teigha.DatabaseServices.DBDictionary): counting, renaming and finding entries, and its settings.
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class DBDictionary
	{
		public int Count => entries.Count;

		public bool TreatElementsAsHard { get; set; }

		/// <summary>What a copy does with an entry whose name the target has already.</summary>
		public DuplicateRecordCloning MergeStyle { get; set; } = DuplicateRecordCloning.Ignore;

		/// <summary>The same dictionary: the stand-in keeps no erased entries in it.</summary>
		public DBDictionary IncludingErased => this;

		/// <summary>The object under the name; setting puts the object under it (see SetAt).</summary>
		public DBObject this[string key]
		{
			get => Database.Find(GetAt(key));
			set => SetAt(key, value);
		}

		public bool Contains(ObjectId id)
		{
			return entries.ContainsValue(id);
		}

		/// <summary>The name of the entry that holds the object.</summary>
		public string NameAt(ObjectId id)
		{
			return entries.First(e => e.Value == id).Key;
		}

		public void SetName(string oldName, string newName)
		{
			ObjectId id = entries[oldName];
			entries.Remove(oldName);
			entries[newName] = id;
		}
	}
}
