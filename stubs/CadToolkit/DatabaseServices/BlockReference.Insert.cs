// Stands in for the toolkit's block reference (Teigha.DatabaseServices.BlockReference): made at a point, and its block as a dynamic block.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class BlockReference
	{
		public BlockReference(Point3d position, ObjectId blockTableRecord) : this()
		{
			Position = position;
			BlockTableRecord = blockTableRecord;
		}

		/// <summary>The stand-in has no dynamic blocks: a reference's dynamic block is its block.</summary>
		public ObjectId DynamicBlockTableRecord => BlockTableRecord;
	}
}
