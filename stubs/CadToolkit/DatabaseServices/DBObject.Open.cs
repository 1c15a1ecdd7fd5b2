// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): its open modes, and erasing undone.
namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		/// <summary>The stand-in hands out its objects open for anything, so a change of mode changes nothing.</summary>
		public void UpgradeOpen()
		{
		}

		public void DowngradeOpen()
		{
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
			}
		}
	}
}
