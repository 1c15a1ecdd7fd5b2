// Stands in for the toolkit's property of a dynamic block reference (Teigha.DatabaseServices.DynamicBlockReferenceProperty).
namespace Teigha.DatabaseServices
{
	public class DynamicBlockReferenceProperty
	{
		public object Value { get; }
	}
}
