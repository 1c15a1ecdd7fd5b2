// Stands in for the drawing toolkit's faces of a boundary (Teigha.BoundaryRepresentation.BrepFaceCollection).
using System.Collections;
using System.Collections.Generic;

namespace Teigha.BoundaryRepresentation
{
	public class BrepFaceCollection : IEnumerable<Face>
	{
		readonly List<Face> items = new List<Face>();

		public BrepFaceEnumerator GetEnumerator()
		{
			return new BrepFaceEnumerator(items);
		}

		IEnumerator<Face> IEnumerable<Face>.GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
