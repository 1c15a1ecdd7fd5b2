// Stands in for the toolkit's open modes (Teigha.DatabaseServices.DBObject): the stand-in hands out its
// objects as they are and lets any be changed, keeping only whether one was opened for write; and copying.
namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		public ObjectId Id => ObjectId;

		/// <summary>Whether the object was opened for write (or upgraded to it).</summary>
		public bool IsWriteEnabled { get; internal set; }

		public void UpgradeOpen()
		{
			IsWriteEnabled = true;
		}

		public void DowngradeOpen()
		{
			IsWriteEnabled = false;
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
