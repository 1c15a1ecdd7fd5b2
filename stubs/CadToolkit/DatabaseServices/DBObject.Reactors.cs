// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): the objects it tells of its changes.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		readonly List<ObjectId> persistentReactors = new List<ObjectId>();

		public void AddPersistentReactor(ObjectId newObj)
		{
			if (!persistentReactors.Contains(newObj))
				persistentReactors.Add(newObj);
		}
	}
}
