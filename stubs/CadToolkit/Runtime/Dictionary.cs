// Stands in for the drawing toolkit's property dictionary (Teigha.Runtime.Dictionary): named values, as a module's properties.
using System;
using System.Collections.Generic;

namespace Teigha.Runtime
{
	public class Dictionary : DisposableWrapper
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		internal Dictionary() : base(IntPtr.Zero, true)
		{
		}

		public bool Contains(string key)
		{
			return values.ContainsKey(key);
		}

		public void AtPut(string key, object value)
		{
			values[key] = value;
		}

		/// <summary>The value put under the key, or null.</summary>
		public RXObject At(string key)
		{
			return values.TryGetValue(key, out object value) ? value as RXObject : null;
		}
	}
}
