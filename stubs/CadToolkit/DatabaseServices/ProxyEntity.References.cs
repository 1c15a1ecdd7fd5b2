// Stands in for the toolkit's proxy entity (Teigha.DatabaseServices.ProxyEntity): the objects it refers to.
namespace Teigha.DatabaseServices
{
	public partial class ProxyEntity
	{
		/// <summary>The stand-in keeps no proxy data, so a proxy refers to nothing.</summary>
		public DBObjectReference[] GetReferences()
		{
			return new DBObjectReference[0];
		}
	}
}
