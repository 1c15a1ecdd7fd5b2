// Stands in for the toolkit's open modes (Teigha.DatabaseServices.DBObject): the stand-in hands out its
// objects as they are, so changing how one is open changes nothing; erasing undone, and copying.
using System;

namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		public void UpgradeOpen()
		{
		}

		public void DowngradeOpen()
		{
		}

		/// <summary>A copy that is in no database, with the data its drawing file holds (see CopyFrom).</summary>
		public override object Clone()
		{
			var copy = (DBObject)Activator.CreateInstance(GetType(), true);
			copy.CopyFrom(this);
			return copy;
		}

		/// <summary>Erases the object, or with false brings an erased object back into its database and owner.</summary>
		public void Erase(bool erasing)
		{
			if (erasing)
				Erase();
			else if (IsErased)
			{
				Database.Restore(this);
				if (!OwnerId.IsNull)
					Database.Find(OwnerId).Own(this);
				IsErased = false;
				Raise(Database, false);
			}
		}
	}
}
