// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): its dictionaries of groups and multiline styles.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>The groups, in the named objects dictionary under ACAD_GROUP; made the first time it is asked for.</summary>
		public ObjectId GroupDictionaryId => NamedDictionary("ACAD_GROUP");

		/// <summary>The multiline styles, in the named objects dictionary under ACAD_MLINESTYLE; made the first time it is asked for.</summary>
		public ObjectId MLStyleDictionaryId => NamedDictionary("ACAD_MLINESTYLE");

		ObjectId NamedDictionary(string name)
		{
			var named = (DBDictionary)Find(NamedObjectsDictionaryId);
			return named.Contains(name) ? named.GetAt(name) : named.SetAt(name, new DBDictionary());
		}
	}
}
