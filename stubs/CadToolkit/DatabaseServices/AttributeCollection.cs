// Stands in for the toolkit's attribute list of a block reference (Teigha.DatabaseServices.AttributeCollection).
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>The ids of the attributes that a block reference owns, in the order they were added.</summary>
	public class AttributeCollection : IEnumerable<ObjectId>
	{
		readonly List<ObjectId> ids;

		internal AttributeCollection(List<ObjectId> ids)
		{
			this.ids = ids;
		}

		public int Count => ids.Count;

		public IEnumerator<ObjectId> GetEnumerator()
		{
			return ids.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
