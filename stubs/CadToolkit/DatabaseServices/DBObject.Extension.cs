// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): its extension dictionary.
namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		/// <summary>The dictionary of data other applications attach to the object; Null until one is made.</summary>
		public ObjectId ExtensionDictionary { get; internal set; }

		/// <summary>The dictionary is owned by the object, apart from what the object holds (a table's records, a block's entities).</summary>
		public void CreateExtensionDictionary()
		{
			if (ExtensionDictionary.IsNull)
				ExtensionDictionary = ObjectId.Database.Add(new DBDictionary(), ObjectId);
		}
	}
}
