// Stands in for the toolkit's properties of a dynamic block reference (Teigha.DatabaseServices.DynamicBlockReferencePropertyCollection).
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public class DynamicBlockReferencePropertyCollection : IEnumerable<DynamicBlockReferenceProperty>
	{
		readonly List<DynamicBlockReferenceProperty> properties = new List<DynamicBlockReferenceProperty>();

		internal DynamicBlockReferencePropertyCollection()
		{
		}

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
