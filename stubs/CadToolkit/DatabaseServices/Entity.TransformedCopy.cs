// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): a moved copy, and the name of the block it is in.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		/// <summary>A copy in no drawing, transformed.</summary>
		public Entity GetTransformedCopy(Matrix3d transform)
		{
			var copy = (Entity)Clone();
			copy.TransformBy(transform);
			return copy;
		}

		/// <summary>The name of the block that holds the entity; none when no block does.</summary>
		public string BlockName => ObjectId.IsNull || OwnerId.IsNull || !(Database.Find(OwnerId) is BlockTableRecord block) ? "" : block.Name;
	}
}
