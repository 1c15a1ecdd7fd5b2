// Stands in for the toolkit's list of object ids (Teigha.DatabaseServices.ObjectIdCollection).
using System.Collections.ObjectModel;

namespace Teigha.DatabaseServices
{
	public class ObjectIdCollection : Collection<ObjectId>
	{
		public ObjectIdCollection()
		{
		}

		public ObjectIdCollection(ObjectId[] values) : base(new System.Collections.Generic.List<ObjectId>(values))
		{
		}
	}
}
