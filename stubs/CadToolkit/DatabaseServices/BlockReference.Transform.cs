// Stands in for the toolkit's block reference (Teigha.DatabaseServices.BlockReference): its transform, extents and explosion.
using System;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class BlockReference
	{
		/// <summary>Takes a new placement from the transform: its origin, its Z column as normal, the lengths of its columns as scale (X negative for a mirror) and the turn of its X column about the normal.</summary>
		void Place(Matrix3d transform)
		{
			Vector3d x = new Vector3d(1, 0, 0).TransformBy(transform), y = new Vector3d(0, 1, 0).TransformBy(transform), z = new Vector3d(0, 0, 1).TransformBy(transform);
			double sx = x.Length;
			if (x.CrossProduct(y).DotProduct(z) < 0)
				sx = -sx;
			Normal = z.GetNormal();
			ScaleFactors = new Scale3d(sx, y.Length, z.Length);
			Rotation = (sx < 0 ? -x : x).AngleOnPlane(new Plane(Point3d.Origin, Normal));
			Position = Point3d.Origin.TransformBy(transform);
		}

		public override void TransformBy(Matrix3d transform)
		{
			Place(transform * BlockTransform);
		}

		/// <summary>The extents of the block's entities as placed.</summary>
		public Extents3d GeometryExtentsBestFit()
		{
			return GeometricExtents;
		}

		/// <summary>The extents of the block's entities as placed and then moved by the parent's transform.</summary>
		public Extents3d GeometryExtentsBestFit(Matrix3d parentXform)
		{
			return Extents3d.Of(DefiningPoints.Select(p => p.TransformBy(parentXform)));
		}

		/// <summary>The stand-in has no dynamic blocks, so a reference has no anonymous block of its own.</summary>
		public ObjectId AnonymousBlockTableRecord => ObjectId.Null;

		/// <summary>Takes back the dynamic properties' defaults: the stand-in's references have none.</summary>
		public void ResetBlock()
		{
		}

		/// <summary>Adds a copy of each of the block's entities, placed as the reference places them, to the reference's owner; the reference stays.</summary>
		public ObjectIdCollection ExplodeToOwnerSpace()
		{
			var ids = new ObjectIdCollection();
			var owner = Database.Find(OwnerId);
			Matrix3d transform = BlockTransform;
			foreach (ObjectId id in ((BlockTableRecord)Database.Find(BlockTableRecord)).Cast<ObjectId>().ToArray())
			{
				var copy = (Entity)DwgFile.Copy(Database.Find(id), value => value);
				ids.Add(owner.Take(copy));
				copy.TransformBy(transform);
			}
			return ids;
		}
	}
}
