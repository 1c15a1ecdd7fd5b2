// Stands in for the toolkit's dictionary (Teigha.DatabaseServices.DBDictionary): entries by name as objects.
namespace Teigha.DatabaseServices
{
	public partial class DBDictionary
	{
		/// <summary>The object under the name; setting puts the object under it (see SetAt).</summary>
		public DBObject this[string key]
		{
			get => ObjectId.Database.Find(GetAt(key));
			set => SetAt(key, value);
		}
	}
}
