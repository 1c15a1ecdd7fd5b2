// Stands in for the toolkit's integer list (Teigha.Geometry.IntegerCollection).
using System.Collections.ObjectModel;

namespace Teigha.Geometry
{
	public class IntegerCollection : Collection<int>
	{
		public new IntegerCollectionEnumerator GetEnumerator()
		{
			return new IntegerCollectionEnumerator(this);
		}
	}
}
