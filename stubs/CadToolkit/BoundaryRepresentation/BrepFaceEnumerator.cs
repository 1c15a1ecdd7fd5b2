// Stands in for the drawing toolkit's walk over a boundary's faces (Teigha.BoundaryRepresentation.BrepFaceEnumerator).
using System.Collections;
using System.Collections.Generic;

namespace Teigha.BoundaryRepresentation
{
	public class BrepFaceEnumerator : IEnumerator<Face>
	{
		readonly List<Face> items;
		int index = -1;

		internal BrepFaceEnumerator(List<Face> items)
		{
			this.items = items;
		}

		public Face Current => index >= 0 && index < items.Count ? items[index] : null;
		object IEnumerator.Current => Current;

		public bool MoveNext()
		{
			return ++index < items.Count;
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
