// Stands in for the toolkit's attributes of a block reference (Teigha.DatabaseServices.AttributeCollection).
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public class AttributeCollection : IEnumerable<ObjectId>
	{
		internal readonly List<ObjectId> Ids = new List<ObjectId>();

		internal AttributeCollection()
		{
		}

		public int Count => Ids.Count;

		public IEnumerator<ObjectId> GetEnumerator()
		{
			return Ids.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
