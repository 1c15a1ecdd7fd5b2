// Stands in for the toolkit's object id (Teigha.DatabaseServices.ObjectId): the id of a database object, by cast.
namespace Teigha.DatabaseServices
{
	public partial struct ObjectId
	{
		public static explicit operator ObjectId(DBObject obj)
		{
			return obj.ObjectId;
		}
	}
}
