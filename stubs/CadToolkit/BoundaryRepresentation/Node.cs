// Stands in for the drawing toolkit's mesh node (Teigha.BoundaryRepresentation.Node).
using System;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.BoundaryRepresentation
{
	public class Node : DisposableWrapper
	{
		internal Node(Point3d point) : base(IntPtr.Zero, true)
		{
			Point = point;
		}

		public Point3d Point { get; }
	}
}
