// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): the dictionaries of styles and of groups in the named objects dictionary.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		public ObjectId VisualStyleDictionaryId => NamedDictionary("ACAD_VISUALSTYLE");
		public ObjectId GroupDictionaryId => NamedDictionary("ACAD_GROUP");
		public ObjectId ColorDictionaryId => NamedDictionary("ACAD_COLOR");
		public ObjectId MLStyleDictionaryId => NamedDictionary("ACAD_MLINESTYLE");
		public ObjectId MLeaderStyleDictionaryId => NamedDictionary("ACAD_MLEADERSTYLE");

		/// <summary>The dictionary under the name in the named objects dictionary; made the first time it is asked for.</summary>
		ObjectId NamedDictionary(string name)
		{
			var named = (DBDictionary)Find(NamedObjectsDictionaryId);
			return named.Contains(name) ? named.GetAt(name) : named.SetAt(name, new DBDictionary());
		}
	}
}
