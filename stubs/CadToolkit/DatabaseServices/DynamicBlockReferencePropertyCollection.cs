// Stands in for the toolkit's dynamic block properties of a block reference (Teigha.DatabaseServices.DynamicBlockReferencePropertyCollection).
using System;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	/// <summary>The stand-in has no dynamic blocks: the collection is empty.</summary>
	public class DynamicBlockReferencePropertyCollection : DisposableWrapper
	{
		internal DynamicBlockReferencePropertyCollection() : base(IntPtr.Zero, true)
		{
		}

		public int Count => 0;
	}
}
