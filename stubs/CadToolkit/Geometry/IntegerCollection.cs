// Stands in for the toolkit's integer list (Teigha.Geometry.IntegerCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Teigha.Geometry
{
	public class IntegerCollection : Collection<int>
	{
		public IntegerCollection()
		{
		}

		public IntegerCollection(int[] values) : base(new List<int>(values))
		{
		}

		public new IntegerCollectionEnumerator GetEnumerator()
		{
			return new IntegerCollectionEnumerator(this);
		}
	}
}
