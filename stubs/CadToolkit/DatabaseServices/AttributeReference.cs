// Stands in for the toolkit's attribute (Teigha.DatabaseServices.AttributeReference).
namespace Teigha.DatabaseServices
{
	/// <summary>A block reference's value of an attribute; the block reference owns it.</summary>
	public partial class AttributeReference : DBText
	{
		public string Tag { get; set; } = "";
		public bool Invisible { get; set; }
		public bool IsConstant { get; set; }
		public bool IsPreset { get; set; }
		public bool IsVerifiable { get; set; }
		public bool LockPositionInBlock { get; set; }
		public int FieldLength { get; set; }
		public bool IsMTextAttribute { get; set; }

		/// <summary>For a multiline attribute, its text as multiline text; else null.</summary>
		public MText MTextAttribute => IsMTextAttribute ? new MText { Contents = TextString, Location = Position, TextHeight = Height, TextStyleName = TextStyleName } : null;
	}
}
