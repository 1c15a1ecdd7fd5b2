// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): the members its callers use beside Database.cs.
namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		/// <summary>The database the object is in; until it is added, the one whose defaults it took (else null).</summary>
		public Database Database => ObjectId.Database ?? DefaultsDatabase;

		public bool IsErased { get; private set; }

		/// <summary>Takes the object out of its owner and its database; the stand-in keeps no undo.</summary>
		public void Erase()
		{
			if (!OwnerId.IsNull)
				Database.Find(OwnerId).Disown(this);
			Database database = Database;
			database.Remove(this);
			IsErased = true;
			Raise(database, true);
		}

		/// <summary>Nothing is rendered, so there is nothing to redraw.</summary>
		public void RecordGraphicsModified(bool setModified)
		{
		}

		/// <summary>Lets go of an object this one owns.</summary>
		internal virtual void Disown(DBObject obj)
		{
		}
	}
}
