// Stands in for the toolkit's block (Teigha.DatabaseServices.BlockTableRecord): whether it holds attribute definitions.
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class BlockTableRecord
	{
		public bool HasAttributeDefinitions => entities.Any(id => id.Database.Find(id) is AttributeDefinition);
	}
}
