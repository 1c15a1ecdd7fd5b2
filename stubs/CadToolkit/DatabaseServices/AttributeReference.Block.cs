// Stands in for the toolkit's attribute (Teigha.DatabaseServices.AttributeReference): taken from its definition in the block.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class AttributeReference
	{
		/// <summary>Takes the definition's tag, text and look, placed by the block reference's transform.</summary>
		public void SetAttributeFromBlock(AttributeDefinition attributeDefinition, Matrix3d blockTransform)
		{
			Tag = attributeDefinition.Tag;
			TextString = attributeDefinition.TextString;
			Height = attributeDefinition.Height;
			Rotation = attributeDefinition.Rotation;
			Justify = attributeDefinition.Justify;
			TextStyleName = attributeDefinition.TextStyleName;
			Invisible = attributeDefinition.Invisible;
			FieldLength = attributeDefinition.FieldLength;
			Position = attributeDefinition.Position.TransformBy(blockTransform);
			AlignmentPoint = attributeDefinition.AlignmentPoint.TransformBy(blockTransform);
		}

		/// <summary>Text is not laid out in the stand-in, so there is no alignment to work out.</summary>
		public void AdjustAlignment(Database database)
		{
		}
	}
}
