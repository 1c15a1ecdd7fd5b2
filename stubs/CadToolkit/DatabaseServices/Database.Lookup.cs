// Stands in for the toolkit's database (Teigha.DatabaseServices): the members its callers use beside Database.cs.
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>The stand-in has no layouts in use: the current space is model space.</summary>
		public ObjectId CurrentSpaceId => ((BlockTable)Find(BlockTableId))[BlockTableRecord.ModelSpace];

		/// <summary>The dictionary that no object owns; made the first time it is asked for.</summary>
		public ObjectId NamedObjectsDictionaryId =>
			objects.Values.FirstOrDefault(obj => obj is DBDictionary && obj.OwnerId.IsNull)?.ObjectId ?? Add(new DBDictionary(), default(ObjectId));

		public bool TryGetObjectId(Handle handle, out ObjectId id)
		{
			id = objects.ContainsKey(handle.Value) ? new ObjectId(this, handle.Value) : default(ObjectId);
			return !id.IsNull;
		}

		internal void Remove(DBObject obj)
		{
			objects.Remove(obj.Handle.Value);
			erased[obj.Handle.Value] = obj;
		}
	}
}
