// Stands in for the toolkit's text attachment points (Teigha.DatabaseServices.AttachmentPoint).
namespace Teigha.DatabaseServices
{
	public enum AttachmentPoint
	{
		TopLeft = 1,
		TopCenter = 2,
		MiddleCenter = 5
	}
}
