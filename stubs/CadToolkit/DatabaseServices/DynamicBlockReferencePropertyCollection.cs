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
		readonly List<DynamicBlockReferenceProperty> properties = new List<DynamicBlockReferenceProperty>();

		internal DynamicBlockReferencePropertyCollection() : base(IntPtr.Zero, true)
		{
		}

		public int Count => properties.Count;

		public DynamicBlockReferenceProperty this[int index] => properties[index];

		public IEnumerator<DynamicBlockReferenceProperty> GetEnumerator()
		{
			return properties.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
