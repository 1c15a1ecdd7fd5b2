// Stands in for the toolkit's named view (Teigha.DatabaseServices.ViewTableRecord): whether it is of paper space and tied to its coordinate system, its background, visual style and preview.
using System.Drawing;

namespace Teigha.DatabaseServices
{
	/// <summary>A named view (its centre, size and direction are those of every view record). The stand-in renders nothing, so a view has no preview image unless one is set.</summary>
	public class ViewTableRecord : AbstractViewTableRecord
	{
		public bool IsPaperspaceView { get; set; }
		public bool IsUcsAssociatedToView { get; set; }
		public ObjectId Background { get; set; }
		public ObjectId VisualStyleId { get; set; }
		public Bitmap Thumbnail { get; set; }
	}
}
