// Stands in for the toolkit's dictionary entry (Teigha.DatabaseServices.DBDictionaryEntry): a name and the object under it.
namespace Teigha.DatabaseServices
{
	public struct DBDictionaryEntry
	{
		public DBDictionaryEntry(string key, ObjectId value)
		{
			Key = key;
			Value = value;
		}

		public string Key { get; }
		public ObjectId Value { get; }
	}
}
