// Stands in for the toolkit's named view (Teigha.DatabaseServices.ViewTableRecord): the centre and size of what a view shows.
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
	}
}
