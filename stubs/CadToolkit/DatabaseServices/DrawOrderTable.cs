// Stands in for the toolkit's draw order table (Teigha.DatabaseServices.DrawOrderTable): the order a block's entities are drawn in.
using System;
using System.Linq;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// It sits in its block's extension dictionary under ACAD_SORTENTS. The stand-in keeps no changed
	/// order: the entities are drawn in the order the block holds them.
	/// </summary>
	public class DrawOrderTable : DBObject
	{
		public DrawOrderTable() : base(IntPtr.Zero, true)
		{
		}

		BlockTableRecord Block => (BlockTableRecord)Database.Find(Database.Find(OwnerId).OwnerId);

		/// <summary>Every entity of the block, in drawing order.</summary>
		public ObjectIdCollection GetFullDrawOrder(byte honorSortentsMask)
		{
			return new ObjectIdCollection(Block.Cast<ObjectId>().ToArray());
		}

		/// <summary>The entities whose order was changed: none.</summary>
		public ObjectIdCollection GetRelativeDrawOrder(byte honorSortentsMask)
		{
			return new ObjectIdCollection();
		}
	}
}
