// Stands in for the toolkit's block reference (Teigha.DatabaseServices.BlockReference): exploded into its owner.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class BlockReference
	{
		/// <summary>Copies of the block's entities, placed by BlockTransform, added to the block that holds this reference.</summary>
		public void ExplodeToOwnerSpace()
		{
			var owner = (BlockTableRecord)Database.Find(OwnerId);
			foreach (ObjectId id in (BlockTableRecord)Database.Find(BlockTableRecord))
			{
				var copy = (Entity)DwgFile.Copy(id.Database.Find(id), other => other);
				copy.TransformBy(BlockTransform);
				owner.AppendEntity(copy);
			}
		}
	}
}
