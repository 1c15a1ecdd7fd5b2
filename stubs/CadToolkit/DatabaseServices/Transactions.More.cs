// Stands in for the toolkit's transactions (Teigha.DatabaseServices): the members their callers use beside Transactions.cs.
namespace Teigha.DatabaseServices
{
	public partial class TransactionManager
	{
		public DBObject GetObject(ObjectId id, OpenMode mode)
		{
			return id.Database.Find(id);
		}

		public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
		{
			return GetObject(id, mode);
		}

		/// <summary>The object is already in the database (added by its table or block).</summary>
		public void AddNewlyCreatedDBObject(DBObject obj, bool add)
		{
		}
	}

	public partial struct ObjectId
	{
		public DBObject GetObject(OpenMode mode)
		{
			return Database.Find(this);
		}

		public DBObject GetObject(OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
		{
			return GetObject(mode);
		}
	}
}
