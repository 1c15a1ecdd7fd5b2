// Stands in for the toolkit's viewport record (Teigha.DatabaseServices.ViewportTableRecord): a tile of the drawing window.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A tile of the window, from its lower left to its upper right corner (as fractions of the window), with its background.</summary>
	public class ViewportTableRecord : AbstractViewTableRecord
	{
		public Point2d LowerLeftCorner { get; set; } = new Point2d(0, 0);
		public Point2d UpperRightCorner { get; set; } = new Point2d(1, 1);
		public ObjectId Background { get; set; }
	}
}
