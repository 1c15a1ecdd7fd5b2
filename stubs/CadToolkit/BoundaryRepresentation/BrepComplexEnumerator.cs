// Stands in for the drawing toolkit's walk over a boundary's complexs (Teigha.BoundaryRepresentation.BrepComplexEnumerator).
using System.Collections;
using System.Collections.Generic;

namespace Teigha.BoundaryRepresentation
{
	public class BrepComplexEnumerator : IEnumerator<Complex>
	{
		readonly List<Complex> items;
		int index = -1;

		internal BrepComplexEnumerator(List<Complex> items)
		{
			this.items = items;
		}

		public Complex Current => index >= 0 && index < items.Count ? items[index] : null;
		object IEnumerator.Current => Current;
		public ValidationLevel ValidationLevel { get; set; }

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
