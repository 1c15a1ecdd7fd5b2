// Stands in for the toolkit's named view (Teigha.DatabaseServices.ViewTableRecord): the centre and size of what a view shows.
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
		public Bitmap Thumbnail { get; set; }
	}
}
