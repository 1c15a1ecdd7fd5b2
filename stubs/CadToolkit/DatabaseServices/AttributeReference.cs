// Stands in for the toolkit's attribute reference (Teigha.DatabaseServices.AttributeReference): an attribute's value on an inserted block.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class AttributeReference : DBText
	{
		public string Tag { get; set; }

		/// <summary>Takes the definition's tag, text and text settings, placed by the block's transform.</summary>
		public void SetAttributeFromBlock(AttributeDefinition attributeDefinition, Matrix3d blockTransform)
		{
			Tag = attributeDefinition.Tag;
			TextString = attributeDefinition.TextString;
			Height = attributeDefinition.Height;
			Rotation = attributeDefinition.Rotation;
			Justify = attributeDefinition.Justify;
			TextStyleId = attributeDefinition.TextStyleId;
			Position = attributeDefinition.Position.TransformBy(blockTransform);
			AlignmentPoint = attributeDefinition.AlignmentPoint.TransformBy(blockTransform);
		}
	}
}
