// Stands in for the toolkit's multiline style elements (Teigha.DatabaseServices.MlineStyleElementCollection).
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>The elements of a multiline style, from the largest offset to the smallest.</summary>
	public class MlineStyleElementCollection
	{
		internal readonly List<MlineStyleElement> elements = new List<MlineStyleElement>();

		internal MlineStyleElementCollection()
		{
		}

		public int Count => elements.Count;

		public MlineStyleElement this[int index]
		{
			get => elements[index];
			set => elements[index] = value;
		}

		/// <summary>Puts the element in its place by offset; answers that place.</summary>
		public int Add(MlineStyleElement value, bool checkIfReferenced)
		{
			int index = 0;
			while (index < elements.Count && elements[index].Offset >= value.Offset)
				index++;
			elements.Insert(index, value);
			return index;
		}

		public void RemoveAt(int index)
		{
			elements.RemoveAt(index);
		}

		public void CopyTo(MlineStyleElement[] array, int index)
		{
			elements.CopyTo(array, index);
		}

		public MlineStyleElementCollectionEnumerator GetEnumerator()
		{
			return new MlineStyleElementCollectionEnumerator(elements);
		}
	}
}
