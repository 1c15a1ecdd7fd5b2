// Stands in for the toolkit's multileader text attachments (Teigha.DatabaseServices.TextAttachmentType).
namespace Teigha.DatabaseServices
{
	public enum TextAttachmentType
	{
		AttachmentTopOfTop,
		AttachmentMiddleOfTop,
		AttachmentMiddle,
		AttachmentMiddleOfBottom,
		AttachmentBottomOfBottom,
		AttachmentBottomLine
	}
}
