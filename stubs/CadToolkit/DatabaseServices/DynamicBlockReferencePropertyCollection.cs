// Stands in for the toolkit's dynamic block properties of a block reference (Teigha.DatabaseServices.DynamicBlockReferencePropertyCollection).
using System;
using System.Collections;
using System.Collections.Generic;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	/// <summary>The stand-in has no dynamic blocks: the collection is empty.</summary>
	public class DynamicBlockReferencePropertyCollection : DisposableWrapper, IEnumerable<DynamicBlockReferenceProperty>
	{
		internal DynamicBlockReferencePropertyCollection() : base(IntPtr.Zero, true)
		{
		}

		public int Count => 0;

		public DynamicBlockReferenceProperty this[int index] => throw new ArgumentOutOfRangeException(nameof(index));

		public IEnumerator<DynamicBlockReferenceProperty> GetEnumerator()
		{
			yield break;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
