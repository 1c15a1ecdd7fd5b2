// Stands in for the toolkit's path to a subentity, through external references (Teigha.DatabaseServices.XrefFullSubentityPath).
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
	/// <summary>The objects down to a subentity (the outermost first) and its id.</summary>
	public class XrefFullSubentityPath
	{
		readonly List<ObjectId> objectIds = new List<ObjectId>();

		public SubentityId SubentId { get; set; }

		public void AppendObjectId(ObjectId objId)
		{
			objectIds.Add(objId);
		}

		public ObjectId[] GetObjectIds()
		{
			return objectIds.ToArray();
		}

		/// <summary>The handles of the objects of the path.</summary>
		public Handle[] XrefObjHandles()
		{
			return objectIds.Select(id => id.Handle).ToArray();
		}
	}
}
