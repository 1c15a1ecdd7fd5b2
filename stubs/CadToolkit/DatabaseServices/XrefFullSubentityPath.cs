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

		/// <summary>Writes the path to the filer: the number of objects, each id, then the subentity's kind and index.</summary>
		public void DwgOut(DwgFiler filer)
		{
			filer.WriteInt32(objectIds.Count);
			foreach (ObjectId id in objectIds)
				filer.WriteSoftPointerId(id);
			filer.WriteInt32((int)SubentId.Type);
			filer.WriteInt64(SubentId.IndexPtr.ToInt64());
		}

		/// <summary>Reads the path back as DwgOut writes it.</summary>
		public void DwgIn(DwgFiler filer)
		{
			int count = filer.ReadInt32();
			objectIds.Clear();
			for (int i = 0; i < count; i++)
				objectIds.Add(filer.ReadSoftPointerId());
			var type = (SubentityType)filer.ReadInt32();
			SubentId = new SubentityId(type, filer.ReadInt64());
		}

		/// <summary>The handles of the objects of the path.</summary>
		public Handle[] XrefObjHandles()
		{
			return objectIds.Select(id => id.Handle).ToArray();
		}
	}
}
