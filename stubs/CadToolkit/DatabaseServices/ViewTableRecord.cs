// Stands in for the toolkit's named view (Teigha.DatabaseServices.ViewTableRecord): the centre, size and direction of what a view shows, its background and visual style.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class ViewTableRecord : SymbolTableRecord
	{
		public ViewTableRecord() : base(IntPtr.Zero, true)
		{
		}

		public Point2d CenterPoint { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public Vector3d ViewDirection { get; set; } = Vector3d.ZAxis;
		public bool IsPaperspaceView { get; set; }
		public bool IsUcsAssociatedToView { get; set; }
		public ObjectId Background { get; set; }
		public ObjectId VisualStyleId { get; set; }
	}
}
