// Stands in for the toolkit's block reference (Teigha.DatabaseServices.BlockReference): an insert of a
// block at a position, owning its attributes. The stand-in has no dynamic blocks.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class BlockReference : Entity
	{
		BlockReference() : base(IntPtr.Zero, true)
		{
			AttributeCollection = new AttributeCollection();
			DynamicBlockReferencePropertyCollection = new DynamicBlockReferencePropertyCollection();
		}

		public Point3d Position { get; set; }

		[Saved]
		public ObjectId BlockTableRecord { get; private set; }

		public AttributeCollection AttributeCollection { get; }
		public bool IsDynamicBlock => false;
		public DynamicBlockReferencePropertyCollection DynamicBlockReferencePropertyCollection { get; }

		public override void TransformBy(Matrix3d transform)
		{
			Position = Position.TransformBy(transform);
		}

		/// <summary>The box around the block's entities, moved from the block's origin to the position.</summary>
		public override Extents3d GeometricExtents
		{
			get
			{
				var block = (Teigha.DatabaseServices.BlockTableRecord)Database.Find(BlockTableRecord);
				Vector3d offset = Position - block.Origin;
				Extents3d extents = Extents3d.Empty;
				foreach (ObjectId id in block)
				{
					Extents3d inner = ((Entity)id.Open(OpenMode.ForRead)).GeometricExtents;
					extents.AddPoint(inner.MinPoint + offset);
					extents.AddPoint(inner.MaxPoint + offset);
				}
				return extents;
			}
		}

		internal override void Own(DBObject obj)
		{
			AttributeCollection.Ids.Add(obj.ObjectId);
		}

		internal override void Disown(DBObject obj)
		{
			AttributeCollection.Ids.Remove(obj.ObjectId);
		}
	}
}
