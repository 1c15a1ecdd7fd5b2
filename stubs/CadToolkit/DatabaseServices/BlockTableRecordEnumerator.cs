// Stands in for the toolkit's walk over a block's entities (Teigha.DatabaseServices.BlockTableRecordEnumerator).
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public sealed class BlockTableRecordEnumerator : IEnumerator<ObjectId>
	{
		readonly List<ObjectId> entities;
		int index = -1;

		internal BlockTableRecordEnumerator(IEnumerable<ObjectId> entities)
		{
			this.entities = new List<ObjectId>(entities);
		}

		public ObjectId Current => entities[index];

		object IEnumerator.Current => Current;

		public bool MoveNext()
		{
			return ++index < entities.Count;
		}

		public void Reset()
		{
			index = -1;
		}

		public void Dispose()
		{
		}
	}
}
