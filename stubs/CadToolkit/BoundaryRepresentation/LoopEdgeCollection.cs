// Stands in for the drawing toolkit's edges of a loop (Teigha.BoundaryRepresentation.LoopEdgeCollection).
using System.Collections;
using System.Collections.Generic;

namespace Teigha.BoundaryRepresentation
{
	public class LoopEdgeCollection : IEnumerable<Edge>
	{
		readonly List<Edge> edges = new List<Edge>();

		public LoopEdgeEnumerator GetEnumerator()
		{
			return new LoopEdgeEnumerator(edges);
		}

		IEnumerator<Edge> IEnumerable<Edge>.GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
