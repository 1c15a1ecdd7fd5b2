// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): its extension dictionary.
namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		/// <summary>The dictionary of data other applications attach to the object; Null until one is made.</summary>
		public ObjectId ExtensionDictionary { get; internal set; }

		public void CreateExtensionDictionary()
		{
			if (ExtensionDictionary.IsNull)
				ExtensionDictionary = Take(new DBDictionary());
		}
	}
}
