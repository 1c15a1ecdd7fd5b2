// Stands in for the toolkit's attribute (Teigha.DatabaseServices.AttributeReference): made from values, or from the block's definition.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class AttributeReference
	{
		public AttributeReference()
		{
		}

		public AttributeReference(Point3d position, string text, string tag, ObjectId style) : this()
		{
			Position = position;
			TextString = text;
			Tag = tag;
			TextStyleId = style;
		}

		/// <summary>Places the attribute by the block reference's transform.</summary>
		public void SetAttributeFromBlock(Matrix3d blockTransform)
		{
			Position = Position.TransformBy(blockTransform);
		}

		/// <summary>Takes the definition's tag, flags, text, height, justification and style, placed by the block reference's transform.</summary>
		public void SetAttributeFromBlock(AttributeDefinition attributeDefinition, Matrix3d blockTransform)
		{
			Tag = attributeDefinition.Tag;
			Invisible = attributeDefinition.Invisible;
			IsConstant = attributeDefinition.Constant;
			IsPreset = attributeDefinition.Preset;
			IsVerifiable = attributeDefinition.Verifiable;
			LockPositionInBlock = attributeDefinition.LockPositionInBlock;
			FieldLength = attributeDefinition.FieldLength;
			IsMTextAttribute = attributeDefinition.IsMTextAttributeDefinition;
			TextString = attributeDefinition.TextString;
			Height = attributeDefinition.Height;
			Rotation = attributeDefinition.Rotation;
			Justify = attributeDefinition.Justify;
			TextStyleName = attributeDefinition.TextStyleName;
			Position = attributeDefinition.Position.TransformBy(blockTransform);
			AlignmentPoint = attributeDefinition.AlignmentPoint.TransformBy(blockTransform);
		}
	}
}
