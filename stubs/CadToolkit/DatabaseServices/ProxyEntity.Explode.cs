// Stands in for the toolkit's proxy entity (Teigha.DatabaseServices.ProxyEntity): its graphics as entities.
namespace Teigha.DatabaseServices
{
	public partial class ProxyEntity
	{
		/// <summary>The stand-in keeps no proxy graphics, so there is nothing to explode into.</summary>
		public void ExplodeGeometry(DBObjectCollection entitySet)
		{
		}
	}
}
