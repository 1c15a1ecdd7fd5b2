// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): whether it can be changed.
namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		/// <summary>The stand-in does not open objects in modes: each one can always be changed.</summary>
		public bool IsWriteEnabled => true;
	}
}
