// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): its hyperlinks.
namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		HyperLinkCollection hyperlinks;

		public HyperLinkCollection Hyperlinks => hyperlinks ?? (hyperlinks = new HyperLinkCollection());
	}
}
