// Stands in for the toolkit's column of a block properties table (Teigha.DatabaseServices.BlockPropertiesTableColumn): the parameter it sets.
namespace Teigha.DatabaseServices
{
	public class BlockPropertiesTableColumn
	{
		public IParameter Parameter { get; internal set; }
	}
}
