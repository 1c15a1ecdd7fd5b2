// Stands in for the toolkit's block reference (Teigha.DatabaseServices.BlockReference): made at a point, and its dynamic block.
using System;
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

		/// <summary>The stand-in has no dynamic blocks: a reference's block is its own.</summary>
		public ObjectId DynamicBlockTableRecord => BlockTableRecord;

		/// <summary>Only a dynamic block reference has a static block to become; the stand-in has none.</summary>
		public void ConvertToStaticBlock(string newBlockName)
		{
			throw new Runtime.Exception("eNotApplicable: the block reference is not of a dynamic block.");
		}
	}
}
