// Stands in for the toolkit's named view (Teigha.DatabaseServices.ViewTableRecord).
using System.Drawing;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A named view: its size, direction, background and visual style. The stand-in renders nothing, so a view has no preview image unless one is set.</summary>
	public class ViewTableRecord : AbstractViewTableRecord
	{
		public Bitmap Thumbnail { get; set; }

		public double Height { get; set; } = 1;
		public double Width { get; set; } = 1;
		public Vector3d ViewDirection { get; set; } = Vector3d.ZAxis;
		public bool IsPaperspaceView { get; set; }
		public bool IsUcsAssociatedToView { get; set; }
		public ObjectId Background { get; set; }
		public ObjectId VisualStyleId { get; set; }
	}
}
