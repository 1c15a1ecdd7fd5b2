// Stands in for the toolkit's walk over an integer list (Teigha.Geometry.IntegerCollectionEnumerator): before the first value until MoveNext.
using System.Collections;
using System.Collections.Generic;

namespace Teigha.Geometry
{
	public sealed class IntegerCollectionEnumerator : IEnumerator<int>
	{
		readonly IntegerCollection collection;
		int index = -1;

		internal IntegerCollectionEnumerator(IntegerCollection collection)
		{
			this.collection = collection;
		}

		public int Current => collection[index];
		object IEnumerator.Current => Current;

		public bool MoveNext()
		{
			return ++index < collection.Count;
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
