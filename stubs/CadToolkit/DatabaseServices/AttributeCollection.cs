// Stands in for the toolkit's attribute list of a block reference (Teigha.DatabaseServices.AttributeCollection).
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>The ids of the attributes that a block reference owns, in the order they were added.</summary>
	public class AttributeCollection : IEnumerable<ObjectId>
	{
		readonly List<ObjectId> ids;
		readonly BlockReference owner;

		internal AttributeCollection(List<ObjectId> ids, BlockReference owner)
		{
			this.ids = ids;
			this.owner = owner;
		}

		/// <summary>Adds the attribute to the drawing, owned by the block reference.</summary>
		public ObjectId AppendAttribute(AttributeReference attributeToAdd)
		{
			return owner.Take(attributeToAdd);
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
