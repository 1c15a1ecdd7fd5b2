// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): its field, kept in its extension dictionary.
namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		/// <summary>Keeps the field under ACAD_FIELD, TEXT in the object's extension dictionary; the object must be in a drawing.</summary>
		public ObjectId SetField(Field field)
		{
			CreateExtensionDictionary();
			var extension = (DBDictionary)Database.Find(ExtensionDictionary);
			ObjectId fields = extension.Contains("ACAD_FIELD") ? extension.GetAt("ACAD_FIELD") : extension.SetAt("ACAD_FIELD", new DBDictionary());
			return ((DBDictionary)Database.Find(fields)).SetAt("TEXT", field);
		}

		/// <summary>The field set on the object; Null when there is none.</summary>
		public ObjectId GetField()
		{
			if (ExtensionDictionary.IsNull)
				return ObjectId.Null;
			var extension = (DBDictionary)Database.Find(ExtensionDictionary);
			if (!extension.Contains("ACAD_FIELD"))
				return ObjectId.Null;
			var fields = (DBDictionary)Database.Find(extension.GetAt("ACAD_FIELD"));
			return fields.Contains("TEXT") ? fields.GetAt("TEXT") : ObjectId.Null;
		}
	}
}
