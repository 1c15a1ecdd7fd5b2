// Stands in for the toolkit's attribute list of a block reference (Teigha.DatabaseServices.AttributeCollection): adding one.
namespace Teigha.DatabaseServices
{
	public partial class AttributeCollection
	{
		/// <summary>The block reference takes the attribute; it must be in a drawing.</summary>
		public ObjectId AppendAttribute(AttributeReference attributeToAppend)
		{
			return Owner.Take(attributeToAppend);
		}
	}
}
