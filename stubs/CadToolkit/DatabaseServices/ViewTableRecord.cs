// Stands in for the toolkit's named view (Teigha.DatabaseServices.ViewTableRecord): the centre, size and direction of what a view shows, its background, visual style and preview.
using System.Drawing;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A named view. The stand-in renders nothing, so a view has no preview image unless one is set.</summary>
	public class ViewTableRecord : AbstractViewTableRecord
	{
		public Point2d CenterPoint { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public Vector3d ViewDirection { get; set; } = Vector3d.ZAxis;
		public bool IsPaperspaceView { get; set; }
		public bool IsUcsAssociatedToView { get; set; }
		public ObjectId Background { get; set; }
		public ObjectId VisualStyleId { get; set; }
		public Bitmap Thumbnail { get; set; }
	}
}
