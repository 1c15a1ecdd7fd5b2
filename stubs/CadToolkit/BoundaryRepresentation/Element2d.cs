// Stands in for the drawing toolkit's mesh element (Teigha.BoundaryRepresentation.Element2d).
using System;
using System.Collections.Generic;
using Teigha.Runtime;

namespace Teigha.BoundaryRepresentation
{
	public class Element2d : DisposableWrapper
	{
		readonly List<Node> nodes = new List<Node>();

		internal Element2d() : base(IntPtr.Zero, true)
		{
		}

		public IEnumerable<Node> Nodes => nodes;
		public BrepEntity EntityAssociated { get; }
	}
}
