// Stands in for the drawing toolkit's loops of a face (Teigha.BoundaryRepresentation.FaceLoopCollection).
using System.Collections;
using System.Collections.Generic;

namespace Teigha.BoundaryRepresentation
{
	public class FaceLoopCollection : IEnumerable<BoundaryLoop>
	{
		/// <summary>
		/// Never filled, so this lists no loops, unlike the toolkit's.
		/// </summary>
		readonly List<BoundaryLoop> loops = new List<BoundaryLoop>();

		public FaceLoopEnumerator GetEnumerator()
		{
			return new FaceLoopEnumerator(loops);
		}

		IEnumerator<BoundaryLoop> IEnumerable<BoundaryLoop>.GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
