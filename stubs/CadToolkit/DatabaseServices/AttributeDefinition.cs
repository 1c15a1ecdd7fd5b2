// Stands in for the toolkit's attribute definition (Teigha.DatabaseServices.AttributeDefinition): a block's tagged text.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class AttributeDefinition : DBText
	{
		public AttributeDefinition()
		{
		}

		public AttributeDefinition(Point3d position, string text, string tag, string prompt, ObjectId style)
		{
			Position = position;
			TextString = text;
			Tag = tag;
			Prompt = prompt;
			TextStyleId = style;
		}

		public string Tag { get; set; }
		public string Prompt { get; set; }
	}
}
