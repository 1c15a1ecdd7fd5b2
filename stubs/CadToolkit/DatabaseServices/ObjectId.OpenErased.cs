// Stands in for the toolkit's object id (Teigha.DatabaseServices.ObjectId): opening an object that may be erased.
namespace Teigha.DatabaseServices
{
	public partial struct ObjectId
	{
		/// <summary>With openErased, an object erased in this session opens too.</summary>
		public DBObject Open(OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
		{
			return openErased ? Database.FindErased(this) : Database.Find(this);
		}
	}
}
