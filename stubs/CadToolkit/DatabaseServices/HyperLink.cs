// Stands in for the toolkit's hyperlink of an entity (Teigha.DatabaseServices.HyperLink).
namespace Teigha.DatabaseServices
{
	public class HyperLink
	{
		public string Name { get; set; } = "";
		public string Description { get; set; } = "";
		public string SubLocation { get; set; } = "";
	}
}
