// Stands in for the toolkit's attribute definition (Teigha.DatabaseServices.AttributeDefinition): made from values; its multiline text.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class AttributeDefinition
	{
		public AttributeDefinition()
		{
		}

		public AttributeDefinition(Point3d position, string text, string tag, string prompt, ObjectId style) : this()
		{
			Position = position;
			TextString = text;
			Tag = tag;
			Prompt = prompt;
			TextStyleId = style;
		}

		/// <summary>The multiline text is kept as the definition's text, so there is nothing more to bring up to date.</summary>
		public void UpdateMTextAttributeDefinition()
		{
		}
	}
}
