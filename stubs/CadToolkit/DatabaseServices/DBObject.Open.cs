// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): its open state, extended data and copying.
namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		public ObjectId Id => ObjectId;

		/// <summary>Whether the object was opened for write (or upgraded to it); the stand-in lets any object be changed.</summary>
		public bool IsWriteEnabled { get; internal set; }

		/// <summary>The object's extended data, by registered application.</summary>
		public ResultBuffer XData { get; set; }

		public void UpgradeOpen()
		{
			IsWriteEnabled = true;
		}

		/// <summary>A copy that is in no database (the members it shares with the original are those of a shallow copy).</summary>
		public virtual object Clone()
		{
			var copy = (DBObject)MemberwiseClone();
			copy.ObjectId = default(ObjectId);
			copy.OwnerId = default(ObjectId);
			return copy;
		}
	}
}
