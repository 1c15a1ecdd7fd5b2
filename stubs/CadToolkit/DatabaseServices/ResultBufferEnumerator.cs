// Stands in for the toolkit's result buffer walk (Teigha.DatabaseServices.ResultBufferEnumerator).
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Walks the buffer's own list, not a copy, from index -1; MoveNext steps first.
	/// </summary>
	public class ResultBufferEnumerator : IEnumerator<TypedValue>
	{
		readonly List<TypedValue> values;
		int index = -1;

		internal ResultBufferEnumerator(List<TypedValue> values)
		{
			this.values = values;
		}

		public TypedValue Current => values[index];
		object IEnumerator.Current => Current;

		public bool MoveNext()
		{
			return ++index < values.Count;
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
