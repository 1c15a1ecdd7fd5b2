// Stands in for the toolkit's property of a dynamic block reference (Teigha.DatabaseServices.DynamicBlockReferenceProperty).
namespace Teigha.DatabaseServices
{
	/// <summary>The stand-in has no dynamic blocks, so no reference has one of these.</summary>
	public class DynamicBlockReferenceProperty
	{
		public object Value { get; set; }

		public object[] GetAllowedValues()
		{
			return new object[0];
		}
	}
}
