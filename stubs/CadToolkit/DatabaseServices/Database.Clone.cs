// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): ids by handle, erased objects, and copying objects between drawings.
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public enum DuplicateRecordCloning
	{
		Replace,
		Ignore,
		MangleName
	}

	public partial class Database
	{
		/// <summary>Objects erased in this session, by handle: their ids stay known, and they can be opened and brought back.</summary>
		readonly Dictionary<long, DBObject> erased = new Dictionary<long, DBObject>();

		/// <summary>The id of the object with the handle, erased or not; Null when the drawing has none.</summary>
		public ObjectId GetObjectId(bool createIfNotFound, Handle objHandle, int identifier)
		{
			return objects.ContainsKey(objHandle.Value) || erased.ContainsKey(objHandle.Value) ? new ObjectId(this, objHandle.Value) : ObjectId.Null;
		}

		internal bool IsErased(long handle)
		{
			return erased.ContainsKey(handle);
		}

		internal DBObject FindErased(ObjectId id)
		{
			return erased.TryGetValue(id.Handle.Value, out DBObject obj) ? obj : Find(id);
		}

		internal void Restore(DBObject obj)
		{
			erased.Remove(obj.Handle.Value);
			objects[obj.Handle.Value] = obj;
		}

		/// <summary>
		/// Copies the objects (of any drawing) into the owner, which may be in another drawing, with the
		/// objects they own. What a copy refers to comes along: each symbol table record that a property
		/// names (an entity's layer, by LayerId); a record of the same name already in the owner's
		/// drawing takes the copied record's values (Replace). The mapping gets each object's pair, source to copy.
		/// </summary>
		public void WblockCloneObjects(ObjectIdCollection identifiers, ObjectId id, IdMapping mapping, DuplicateRecordCloning cloning, bool deferTranslation)
		{
			Database target = id.Database;
			foreach (ObjectId source in identifiers)
				target.CloneInto(source.Database.Find(source), target.Find(id), mapping, true);
		}

		/// <summary>Copies an object into the owner; primary when it was asked for, not brought along by another.</summary>
		void CloneInto(DBObject original, DBObject owner, IdMapping mapping, bool primary = false)
		{
			DBObject copy = DwgFile.Copy(original, value => Translate(value, mapping));
			owner.Take(copy);
			mapping.Add(new IdPair(original.ObjectId, copy.ObjectId, true, primary));
			foreach (DBObject owned in original.Database.Objects.Where(obj => obj.OwnerId == original.ObjectId).ToArray())
				CloneInto(owned, copy, mapping);
		}

		/// <summary>The id in this drawing for an id that a copied object refers to: a symbol table record is copied, or replaces the one of its name; other objects are not brought.</summary>
		ObjectId Translate(ObjectId source, IdMapping mapping)
		{
			if (source.IsNull || source.Database == this)
				return source;
			if (mapping.TryGetValue(source, out ObjectId done))
				return done;
			if (!(source.Database.Find(source) is SymbolTableRecord record))
				return ObjectId.Null;
			var table = (SymbolTable)Find(TableId(source.Database.Find(record.OwnerId).GetType()));
			if (!table.Has(record.Name))
			{
				CloneInto(record, table, mapping);
				mapping.TryGetValue(source, out done);
				return done;
			}
			ObjectId existing = table[record.Name];
			mapping.Add(new IdPair(source, existing, true));
			DwgFile.CopyInto(record, Find(existing), value => Translate(value, mapping));
			return existing;
		}
	}
}
