// Stands in for the drawing toolkit's complexs of a boundary (Teigha.BoundaryRepresentation.BrepComplexCollection).
using System.Collections;
using System.Collections.Generic;

namespace Teigha.BoundaryRepresentation
{
	public class BrepComplexCollection : IEnumerable<Complex>
	{
		/// <summary>
		/// Never filled, so this lists no complexes, unlike the toolkit's.
		/// </summary>
		readonly List<Complex> items = new List<Complex>();

		public BrepComplexEnumerator GetEnumerator()
		{
			return new BrepComplexEnumerator(items);
		}

		IEnumerator<Complex> IEnumerable<Complex>.GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
