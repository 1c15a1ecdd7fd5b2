// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): copying objects within a drawing and from another one.
using System;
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

		/// <summary>A new block of the name holding copies of the other drawing's model space entities, its base point as the block's origin.</summary>
		public ObjectId Insert(string blockName, Database dataBase, bool preserveSourceDatabase)
		{
			BeginInsert?.Invoke(this, new BeginInsertEventArgs(dataBase));
			ObjectId blockId = ((BlockTable)Find(BlockTableId)).Add(new BlockTableRecord { Name = blockName, Origin = dataBase.Insbase });
			var mapping = new IdMapping();
			foreach (ObjectId source in ((BlockTableRecord)dataBase.Find(dataBase.CurrentSpaceId)).ToArray())
				CloneInto(dataBase.Find(source), Find(blockId), mapping, true);
			InsertEnded?.Invoke(this, EventArgs.Empty);
			return blockId;
		}

		/// <summary>Copies the objects into the other drawing's model space, placed with the base point at its origin.</summary>
		public void Wblock(Database outputDataBase, ObjectIdCollection outObjIds, Point3d basePoint, DuplicateRecordCloning cloning)
		{
			var mapping = new IdMapping();
			outputDataBase.WblockCloneObjects(outObjIds, outputDataBase.CurrentSpaceId, mapping, cloning, false);
			foreach (IdPair pair in mapping.Where(p => p.IsPrimary))
				(outputDataBase.Find(pair.Value) as Entity)?.TransformBy(Matrix3d.Displacement(Point3d.Origin - basePoint));
		}
	}
}
