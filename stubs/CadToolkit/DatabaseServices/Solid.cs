// Stands in for the toolkit's 2D solid (Teigha.DatabaseServices.Solid).
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class Solid : Entity
	{
		public Solid() : base(IntPtr.Zero, true)
		{
		}

		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public double Thickness { get; set; }
	}
}
