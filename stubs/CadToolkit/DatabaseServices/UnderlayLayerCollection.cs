// Stands in for the toolkit's layers of an underlay (Teigha.DatabaseServices.UnderlayLayerCollection).
using System;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	/// <summary>The underlay's file is not read, so the collection is empty.</summary>
	public class UnderlayLayerCollection : DisposableWrapper
	{
		internal UnderlayLayerCollection() : base(IntPtr.Zero, true)
		{
		}

		public int Count => 0;
	}
}
