// Stands in for the toolkit's walk of a parameter's property descriptions (Teigha.Internal.DatabaseServices.BlockParameterPropertyDescriptorCollectionEnumerator).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Teigha.Internal.DatabaseServices
{
	public class BlockParameterPropertyDescriptorCollectionEnumerator : IEnumerator, IDisposable
	{
		readonly List<BlockParameterPropertyDescriptor> descriptors;
		int index = -1;

		internal BlockParameterPropertyDescriptorCollectionEnumerator(List<BlockParameterPropertyDescriptor> descriptors)
		{
			this.descriptors = descriptors;
		}

		public object Current => descriptors[index];

		public bool MoveNext()
		{
			return ++index < descriptors.Count;
		}

		public void Reset()
		{
			index = -1;
		}

		/// <summary>
		/// Does nothing in this stub, as the enumerator only holds the collection's list, unlike
		/// the toolkit's enumerator, which releases the native object it wraps when disposed.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
