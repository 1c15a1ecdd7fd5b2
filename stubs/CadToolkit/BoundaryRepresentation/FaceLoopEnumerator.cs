// Stands in for the drawing toolkit's walk over a face's loops (Teigha.BoundaryRepresentation.FaceLoopEnumerator).
using System.Collections;
using System.Collections.Generic;

namespace Teigha.BoundaryRepresentation
{
	public class FaceLoopEnumerator : IEnumerator<BoundaryLoop>
	{
		readonly List<BoundaryLoop> loops;
		int index = -1;

		internal FaceLoopEnumerator(List<BoundaryLoop> loops)
		{
			this.loops = loops;
		}

		public BoundaryLoop Current => index >= 0 && index < loops.Count ? loops[index] : null;
		object IEnumerator.Current => Current;

		public bool MoveNext()
		{
			return ++index < loops.Count;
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
