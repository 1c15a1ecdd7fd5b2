// Stands in for the drawing toolkit's walk over a loop's edges (Teigha.BoundaryRepresentation.LoopEdgeEnumerator).
using System.Collections;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.BoundaryRepresentation
{
	public class LoopEdgeEnumerator : IEnumerator<Edge>
	{
		readonly List<Edge> edges;
		int index = -1;

		internal LoopEdgeEnumerator(List<Edge> edges)
		{
			this.edges = edges;
		}

		public Edge Current => index >= 0 && index < edges.Count ? edges[index] : null;
		object IEnumerator.Current => Current;
		/// <summary>
		/// Fixed true here; the toolkit reports each edge's actual orientation in its loop.
		/// </summary>
		public bool IsEdgeOrientToLoop => true;
		public Curve3d OrientedCurve => Current?.Curve;
		public Curve2d ParamCurve => null;
		public NurbCurve2d ParamCurveAsNurb => null;

		public bool MoveNext()
		{
			return ++index < edges.Count;
		}

		public void Reset()
		{
			index = -1;
		}

		public void Dispose()
		{
		}
	}
}
