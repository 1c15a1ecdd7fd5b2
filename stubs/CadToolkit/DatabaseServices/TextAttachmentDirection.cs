// Stands in for the toolkit's multileader text attachment directions (Teigha.DatabaseServices.TextAttachmentDirection).
namespace Teigha.DatabaseServices
{
	public enum TextAttachmentDirection
	{
		AttachmentHorizontal
	}
}
