// Stands in for the toolkit's hyperlinks of an entity (Teigha.DatabaseServices.HyperLinkCollection): the entity's own list.
using System.Collections.ObjectModel;

namespace Teigha.DatabaseServices
{
	public class HyperLinkCollection : Collection<HyperLink>
	{
		internal HyperLinkCollection()
		{
		}
	}
}
