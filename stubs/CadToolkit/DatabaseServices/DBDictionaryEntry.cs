// Stands in for the drawing toolkit's dictionary entry (Teigha.DatabaseServices.DBDictionaryEntry): a name and an object's id.
namespace Teigha.DatabaseServices
{
	public partial struct DBDictionaryEntry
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
