// Stands in for the toolkit's block reference (Teigha.DatabaseServices.BlockReference): a block inserted at a point.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class BlockReference : Entity
	{
		public BlockReference() : base(IntPtr.Zero, true)
		{
		}

		public BlockReference(Point3d position, ObjectId blockTableRecord) : this()
		{
			Position = position;
			BlockTableRecord = blockTableRecord;
		}

		public Point3d Position { get; set; }
		public ObjectId BlockTableRecord { get; set; }
		public double Rotation { get; set; }
	}
}
