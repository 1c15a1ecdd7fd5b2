// Stands in for the drawing toolkit's user coordinate system (Teigha.DatabaseServices.UcsTableRecord).
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class UcsTableRecord : SymbolTableRecord
	{
		public UcsTableRecord() : base(IntPtr.Zero, true)
		{
		}

		public Point3d Origin { get; set; }
		public Vector3d XAxis { get; set; } = Vector3d.XAxis;
		public Vector3d YAxis { get; set; } = Vector3d.YAxis;
	}
}
