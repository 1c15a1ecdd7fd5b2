// Stands in for the toolkit's open modes (Teigha.DatabaseServices.DBObject): the stand-in hands out its
// objects as they are, so changing how one is open changes nothing.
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
	}
}
