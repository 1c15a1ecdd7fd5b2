// Stands in for the toolkit's transactions (Teigha.DatabaseServices): the members their callers use beside Transactions.cs.
namespace Teigha.DatabaseServices
{
	public partial class TransactionManager
	{
		/// <summary>Opens through the innermost open transaction; without one, it is refused.</summary>
		public DBObject GetObject(ObjectId id, OpenMode mode)
		{
			return Top.GetObject(id, mode);
		}

		public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
		{
			return GetObject(id, mode);
		}

		/// <summary>The object is already in the database (added by its table or block); the top transaction takes it.</summary>
		public void AddNewlyCreatedDBObject(DBObject obj, bool add)
		{
			TopTransaction?.AddNewlyCreatedDBObject(obj, add);
		}
	}

	public partial struct ObjectId
	{
		/// <summary>Opens through the innermost open transaction of the object's drawing; without one, it is refused.</summary>
		public DBObject GetObject(OpenMode mode)
		{
			return Database.TransactionManager.Top.GetObject(this, mode);
		}

		public DBObject GetObject(OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
		{
			return GetObject(mode);
		}
	}
}
