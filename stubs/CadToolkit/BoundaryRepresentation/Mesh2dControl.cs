// Stands in for the drawing toolkit's settings of a face mesh (Teigha.BoundaryRepresentation.Mesh2dControl).
using System;
using Teigha.Runtime;

namespace Teigha.BoundaryRepresentation
{
	public class Mesh2dControl : DisposableWrapper
	{
		public Mesh2dControl() : base(IntPtr.Zero, true)
		{
		}

		public Element2dShape ElementShape { get; set; }
		public double MaxAspectRatio { get; set; }
		public double MaxNodeSpacing { get; set; }
		public uint MaxSubdivisions { get; set; }
		public double DistanceTolerance { get; set; }
	}
}
