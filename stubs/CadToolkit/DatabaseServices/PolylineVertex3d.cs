// Stands in for the toolkit's 3D polyline vertex (Teigha.DatabaseServices.PolylineVertex3d).
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A vertex of a Polyline3d, which owns it.</summary>
	public partial class PolylineVertex3d : Entity
	{
		public PolylineVertex3d() : base(IntPtr.Zero, true)
		{
		}

		public Point3d Position { get; set; }
	}
}
