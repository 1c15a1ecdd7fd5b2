// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): copying objects within a drawing and from another one.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>Copies the objects of this drawing into the owner, with the objects they own.</summary>
		public void DeepCloneObjects(ObjectIdCollection identifiers, ObjectId id, IdMapping mapping, bool deferTranslation)
		{
			foreach (ObjectId source in identifiers)
				CloneInto(Find(source), Find(id), mapping, true);
		}

		internal IEnumerable<DBObject> ErasedObjects => erased.Values;

		/// <summary>A block of the name (a new one, based at the other drawing's base point, or the one of that name, which takes the copies too) holding copies of the other drawing's model space entities.</summary>
		public ObjectId Insert(string blockName, Database dataBase, bool preserveSourceDatabase)
		{
			BeginInsert?.Invoke(this, new BeginInsertEventArgs(dataBase));
			var blocks = (BlockTable)Find(BlockTableId);
			ObjectId blockId = blocks.Has(blockName) ? blocks[blockName] : blocks.Add(new BlockTableRecord { Name = blockName, Origin = dataBase.Insbase });
			var mapping = new IdMapping();
			foreach (ObjectId source in ((BlockTableRecord)dataBase.Find(dataBase.CurrentSpaceId)).ToArray())
				CloneInto(dataBase.Find(source), Find(blockId), mapping, true);
			InsertEnded?.Invoke(this, EventArgs.Empty);
			return blockId;
		}

		/// <summary>Copies the objects into the other drawing's model space where they are; the base point becomes that drawing's insertion base point.</summary>
		public void Wblock(Database outputDataBase, ObjectIdCollection outObjIds, Point3d basePoint, DuplicateRecordCloning cloning)
		{
			var mapping = new IdMapping();
			outputDataBase.WblockCloneObjects(outObjIds, outputDataBase.CurrentSpaceId, mapping, cloning, false);
			outputDataBase.Insbase = basePoint;
		}
	}
}
