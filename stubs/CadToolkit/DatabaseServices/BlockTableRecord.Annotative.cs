// Stands in for the toolkit's block (Teigha.DatabaseServices.BlockTableRecord): annotation and attribute definitions.
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class BlockTableRecord
	{
		public AnnotativeStates Annotative { get; set; } = AnnotativeStates.False;

		public bool HasAttributeDefinitions => entities.Any(id => id.Database.Find(id) is AttributeDefinition);
	}
}
