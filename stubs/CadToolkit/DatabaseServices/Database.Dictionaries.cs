// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): more dictionaries of the named objects dictionary.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>The groups, under ACAD_GROUP; made the first time it is asked for.</summary>
		public ObjectId GroupDictionaryId => NamedDictionary("ACAD_GROUP");

		/// <summary>The named colours, under ACAD_COLOR; made the first time it is asked for.</summary>
		public ObjectId ColorDictionaryId => NamedDictionary("ACAD_COLOR");

		ObjectId NamedDictionary(string key)
		{
			var named = (DBDictionary)Find(NamedObjectsDictionaryId);
			return named.Contains(key) ? named.GetAt(key) : named.SetAt(key, new DBDictionary());
		}
	}
}
