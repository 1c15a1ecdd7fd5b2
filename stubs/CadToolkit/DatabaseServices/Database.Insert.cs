// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): another drawing inserted as a block, and its erased objects.
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		internal IEnumerable<DBObject> ErasedObjects => erased.Values;

		/// <summary>Copies the other drawing's model space into a block of the name (a new one, or the one of that name, which takes the copies too); answers the block's id.</summary>
		public ObjectId Insert(string blockName, Database dataBase, bool preserveSourceDatabase)
		{
			var blocks = (BlockTable)Find(BlockTableId);
			ObjectId blockId = blocks.Has(blockName) ? blocks[blockName] : blocks.Add(new BlockTableRecord { Name = blockName, Origin = dataBase.Insbase });
			var source = (BlockTable)dataBase.Find(dataBase.BlockTableId);
			var entities = new ObjectIdCollection(((BlockTableRecord)dataBase.Find(source[BlockTableRecord.ModelSpace])).Cast<ObjectId>().ToArray());
			WblockCloneObjects(entities, blockId, new IdMapping(), DuplicateRecordCloning.Ignore, false);
			return blockId;
		}
	}
}
