// Stands in for the toolkit's attribute definition (Teigha.DatabaseServices.AttributeDefinition).
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>A tagged text of a block definition that each reference of the block fills in.</summary>
	public partial class AttributeDefinition : DBText
	{
		public string Tag { get; set; } = "";
		public string Prompt { get; set; } = "";
		public bool Constant { get; set; }
		public bool Invisible { get; set; }
		public bool Preset { get; set; }
		public bool Verifiable { get; set; }
		public bool LockPositionInBlock { get; set; }
		public int FieldLength { get; set; }
		public bool IsMTextAttributeDefinition { get; set; }

		/// <summary>For a multiline definition, its text as multiline text; else null.</summary>
		public MText MTextAttributeDefinition
		{
			get => IsMTextAttributeDefinition ? new MText { Contents = TextString, Location = Position, TextHeight = Height, TextStyleName = TextStyleName } : null;
			set => TextString = value.Contents;
		}
	}
}
