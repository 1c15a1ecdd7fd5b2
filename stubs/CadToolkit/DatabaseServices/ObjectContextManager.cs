// Stands in for the toolkit's object context manager (Teigha.DatabaseServices.ObjectContextManager).
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public class ObjectContextManager
	{
		readonly Dictionary<string, ObjectContextCollection> collections = new Dictionary<string, ObjectContextCollection>();

		internal ObjectContextManager()
		{
		}

		public ObjectContextCollection GetContextCollection(string collectionName)
		{
			if (!collections.TryGetValue(collectionName, out ObjectContextCollection collection))
				collections[collectionName] = collection = new ObjectContextCollection();
			return collection;
		}
	}
}
