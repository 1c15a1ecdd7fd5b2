// Stands in for the drawing toolkit's walk over a property dictionary (Teigha.Runtime.DictionaryIterator): it stands on the first entry before MoveNext.
using System;
using System.Collections;
using DictionaryEntry = Teigha.GraphicsSystem.DictionaryEntry;

namespace Teigha.Runtime
{
	public class DictionaryIterator : DisposableWrapper, IEnumerator
	{
		readonly Dictionary dictionary;
		int id;

		internal DictionaryIterator(Dictionary dictionary) : base(IntPtr.Zero, true)
		{
			this.dictionary = dictionary;
		}

		public string Key => dictionary.KeyAt(id);
		public DictionaryEntry Entry => new DictionaryEntry(Key, dictionary.At(id));
		public object Current => Entry;

		public bool MoveNext()
		{
			return ++id < dictionary.Count;
		}

		public void Reset()
		{
			id = 0;
		}
	}
}
