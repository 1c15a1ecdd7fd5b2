// Stands in for the drawing toolkit's property dictionary (Teigha.Runtime.Dictionary): named values, as a module's properties.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Teigha.Runtime
{
	/// <summary>Values under keys (compared as written), each key with an id: its place in the order the keys were first put.</summary>
	public class Dictionary : DisposableWrapper, IEnumerable
	{
		readonly List<string> keys = new List<string>();
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		internal Dictionary() : base(IntPtr.Zero, true)
		{
		}

		public int Count => keys.Count;
		public bool IsCaseSensitive => true;

		public bool Contains(string key)
		{
			return values.ContainsKey(key);
		}

		public bool Contains(int id)
		{
			return id >= 0 && id < keys.Count;
		}

		/// <summary>Puts the value under the key, and hands back the one it replaces (null when none).</summary>
		public RXObject AtPut(string key, object value)
		{
			RXObject previous = At(key);
			if (!values.ContainsKey(key))
				keys.Add(key);
			values[key] = value;
			return previous;
		}

		public void AtPut(int id, RXObject value, out RXObject previous)
		{
			previous = AtPut(KeyAt(id), value);
		}

		/// <summary>The value put under the key, or null.</summary>
		public RXObject At(string key)
		{
			return values.TryGetValue(key, out object value) ? value as RXObject : null;
		}

		public RXObject At(int id)
		{
			return At(KeyAt(id));
		}

		public int IdAt(string key)
		{
			return keys.IndexOf(key);
		}

		public string KeyAt(int id)
		{
			return keys[id];
		}

		public IEnumerator GetEnumerator()
		{
			return new DictionaryIterator(this);
		}
	}
}
