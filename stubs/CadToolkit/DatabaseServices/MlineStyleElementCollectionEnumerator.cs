// Stands in for the toolkit's walk over multiline style elements (Teigha.DatabaseServices.MlineStyleElementCollectionEnumerator).
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Steps by index through the collection's own element list.
	/// </summary>
	public sealed class MlineStyleElementCollectionEnumerator
	{
		readonly List<MlineStyleElement> elements;
		int index = -1;

		internal MlineStyleElementCollectionEnumerator(List<MlineStyleElement> elements)
		{
			this.elements = elements;
		}

		public MlineStyleElement Current => elements[index];

		public bool MoveNext()
		{
			return ++index < elements.Count;
		}

		public void Reset()
		{
			index = -1;
		}
	}
}
