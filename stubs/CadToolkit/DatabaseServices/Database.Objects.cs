// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): objects added with no owner, and the associative networks of objects.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		internal Dictionary<(ObjectId Owner, string Key), ObjectId> ObjectNetworks { get; } = new Dictionary<(ObjectId, string), ObjectId>();

		/// <summary>Takes the object into the drawing with no owner.</summary>
		public ObjectId AddDBObject(DBObject obj)
		{
			return Add(obj, ObjectId.Null);
		}
	}
}
