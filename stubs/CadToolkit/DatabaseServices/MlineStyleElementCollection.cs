// Stands in for the toolkit's elements of a multiline style (Teigha.DatabaseServices.MlineStyleElementCollection).
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public class MlineStyleElementCollection
	{
		readonly List<MlineStyleElement> elements = new List<MlineStyleElement>();

		internal MlineStyleElementCollection()
		{
		}

		public int Count => elements.Count;
		public MlineStyleElement this[int index] => elements[index];
	}
}
