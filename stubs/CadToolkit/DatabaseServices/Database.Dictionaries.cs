// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): the dictionaries of styles and of groups in the named objects dictionary.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		public ObjectId VisualStyleDictionaryId => NamedDictionary("ACAD_VISUALSTYLE");
		public ObjectId GroupDictionaryId => NamedDictionary("ACAD_GROUP");
		public ObjectId ColorDictionaryId => NamedDictionary("ACAD_COLOR");
		public ObjectId MLStyleDictionaryId => NamedDictionary("ACAD_MLINESTYLE");
		/// <summary>Made with the style Standard the first time it is asked for.</summary>
		public ObjectId MLeaderStyleDictionaryId
		{
			get
			{
				bool made = ((DBDictionary)Find(NamedObjectsDictionaryId)).Contains("ACAD_MLEADERSTYLE");
				ObjectId id = NamedDictionary("ACAD_MLEADERSTYLE");
				if (!made)
					((DBDictionary)Find(id)).SetAt("Standard", new MLeaderStyle { Name = "Standard" });
				return id;
			}
		}

		/// <summary>The dictionary under the name in the named objects dictionary; made the first time it is asked for.</summary>
		ObjectId NamedDictionary(string name)
		{
			var named = (DBDictionary)Find(NamedObjectsDictionaryId);
			return named.Contains(name) ? named.GetAt(name) : named.SetAt(name, new DBDictionary());
		}
	}
}
