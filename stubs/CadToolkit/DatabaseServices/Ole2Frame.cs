// Stands in for the drawing toolkit's OLE frame (Teigha.DatabaseServices.Ole2Frame): an embedded document shown in a rectangle.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A frame for an embedded document: its rectangle, turn, scales and sizes. Embedding needs the
	/// system's OLE servers, which the stand-in has none of, so no document loads and a frame has
	/// no document type or size of its own.
	/// </summary>
	public class Ole2Frame : Entity
	{
		public Ole2Frame() : base(IntPtr.Zero, true)
		{
		}

		public Rectangle3d Position3d { get; set; }
		public Point3d Location => Position3d.UpperLeft;
		public double Rotation { get; set; }
		public double ScaleHeight { get; set; }
		public double ScaleWidth { get; set; }
		public double WcsHeight { get; set; }
		public double WcsWidth { get; set; }
		public bool LockAspect { get; set; }
		public int AutoOutputQuality { get; set; }
		public string UserType => "";
		public int HimetricWidth => 0;
		public int HimetricHeight => 0;

		public bool CreateFromFile(string fileName)
		{
			return false;
		}
	}
}
