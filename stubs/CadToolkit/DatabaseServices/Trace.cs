// Stands in for the toolkit's trace (Teigha.DatabaseServices.Trace).
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class Trace : Entity
	{
		public Trace() : base(IntPtr.Zero, true)
		{
		}

		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public double Thickness { get; set; }
	}
}
