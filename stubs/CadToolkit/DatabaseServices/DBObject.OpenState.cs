// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): how it is open.
namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		/// <summary>The stand-in hands out its objects as they are (see DBObject.Open.cs): each can always be read and changed.</summary>
		public bool IsReadEnabled => true;
		public bool IsWriteEnabled => true;
	}
}
