// Stands in for the native id array behind 015's LayerCollection: the members its callers use, over a list.
using System.Collections;
using System.Collections.Generic;
using Teigha.DatabaseServices;

namespace Teigha.LayerManager
{
	public sealed partial class LayerCollection
	{
		readonly List<ObjectId> ids = new List<ObjectId>();

		public int Count => ids.Count;

		public ObjectId this[int index] => ids[index];

		public void Add(ObjectId id)
		{
			ids.Add(id);
		}

		public IEnumerator GetEnumerator()
		{
			return ids.GetEnumerator();
		}
	}
}
