// Stands in for the toolkit's list of entity colours (Teigha.Colors.EntityColorCollection).
using System.Collections.ObjectModel;

namespace Teigha.Colors
{
	public class EntityColorCollection : Collection<EntityColor>
	{
	}
}
