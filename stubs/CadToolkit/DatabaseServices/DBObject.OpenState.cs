// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): whether it can be read.
namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		/// <summary>The stand-in hands out its objects as they are (see DBObject.Open.cs): each can always be read.</summary>
		public bool IsReadEnabled => true;
	}
}
