// Stands in for the toolkit's attribute of a block reference (Teigha.DatabaseServices.AttributeReference): a text its block reference owns.
namespace Teigha.DatabaseServices
{
	public class AttributeReference : DBText
	{
		public bool IsMTextAttribute { get; set; }
	}
}
