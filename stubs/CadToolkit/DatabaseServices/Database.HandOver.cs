// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): one object taking another's place.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		internal void HandOver(DBObject old, DBObject replacement)
		{
			objects[old.Handle.Value] = replacement;
			replacement.ObjectId = old.ObjectId;
			replacement.OwnerId = old.OwnerId;
			old.ObjectId = ObjectId.Null;
			old.OwnerId = ObjectId.Null;
		}
	}
}
