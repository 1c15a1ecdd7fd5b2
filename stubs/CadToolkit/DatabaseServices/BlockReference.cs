// Stands in for the toolkit's block reference (Teigha.DatabaseServices.BlockReference).
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// An insertion of a block: at Position, turned by Rotation about Normal and scaled by
	/// ScaleFactors; it owns its attributes.
	/// </summary>
	public partial class BlockReference : Entity
	{
		readonly List<ObjectId> attributes = new List<ObjectId>();

		public BlockReference() : base(IntPtr.Zero, true)
		{
		}

		public ObjectId BlockTableRecord { get; set; }
		public Point3d Position { get; set; }
		public double Rotation { get; set; }
		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public Scale3d ScaleFactors { get; set; } = new Scale3d(1, 1, 1);
		public UnitsValue BlockUnit { get; set; }
		public bool TreatAsBlockRefForExplode { get; set; } = true;

		/// <summary>Units are not converted between drawings here: a block's units are taken as the drawing's.</summary>
		public double UnitFactor => 1;

		public string Name => BlockTableRecord.IsNull ? "" : ((BlockTableRecord)BlockTableRecord.Open(OpenMode.ForRead)).Name;
		public bool IsDynamicBlock => false;
		public DynamicBlockReferencePropertyCollection DynamicBlockReferencePropertyCollection => new DynamicBlockReferencePropertyCollection();
		public AttributeCollection AttributeCollection => new AttributeCollection(attributes, this);

		/// <summary>From the block's coordinates to the drawing's: scale, turn about the normal, then move to Position.</summary>
		public Matrix3d BlockTransform
		{
			get => Matrix3d.Placement(Position, Rotation, Normal, ScaleFactors);
			set => Place(value);
		}

		/// <summary>The block's entities' points placed by BlockTransform; Position, for a block with none.</summary>
		internal override IEnumerable<Point3d> DefiningPoints
		{
			get
			{
				var points = new List<Point3d>();
				Matrix3d transform = BlockTransform;
				if (!BlockTableRecord.IsNull)
					foreach (ObjectId id in (BlockTableRecord)BlockTableRecord.Open(OpenMode.ForRead))
						foreach (Point3d point in ((Entity)id.Open(OpenMode.ForRead)).DefiningPoints)
							points.Add(point.TransformBy(transform));
				return points.Count == 0 ? new[] { Position } : (IEnumerable<Point3d>)points;
			}
		}

		internal override void Own(DBObject obj)
		{
			attributes.Add(obj.ObjectId);
		}

		internal override void Disown(DBObject obj)
		{
			attributes.Remove(obj.ObjectId);
		}
	}
}
