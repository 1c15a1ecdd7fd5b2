// Stands in for the toolkit's property descriptions of a dynamic block parameter (Teigha.Internal.DatabaseServices.BlockParameterPropertyDescriptorCollection).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Teigha.Internal.DatabaseServices
{
	public class BlockParameterPropertyDescriptorCollection : IEnumerable, IDisposable
	{
		readonly List<BlockParameterPropertyDescriptor> descriptors = new List<BlockParameterPropertyDescriptor>();

		internal BlockParameterPropertyDescriptorCollection()
		{
		}

		public int Count => descriptors.Count;

		public BlockParameterPropertyDescriptor this[int index] => descriptors[index];

		public void CopyTo(BlockParameterPropertyDescriptor[] array, int index)
		{
			descriptors.CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			return new BlockParameterPropertyDescriptorCollectionEnumerator(descriptors);
		}

		/// <summary>
		/// Does nothing in this stub, since the list holds no native memory, unlike the toolkit's
		/// collection, which releases the native array it wraps when disposed.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
