// Stands in for the toolkit's associative array (Teigha.DatabaseServices.AssocArray): its source entities, base point and parameters.
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Associative arrays are not rebuilt: an array keeps its sources and parameters, but makes no array
	/// entity and no items, so its entity id is Null and it has no items to move or erase.
	/// </summary>
	public class AssocArray
	{
		readonly List<ObjectId> sources;
		AssocArrayParameters parameters;

		AssocArray(IEnumerable<ObjectId> sources, VertexRef basePoint, AssocArrayParameters parameters)
		{
			this.sources = sources.ToList();
			this.parameters = parameters;
			parameters.BasePoint = basePoint;
		}

		public static AssocArray CreateArray(ObjectIdCollection sourceEntities, VertexRef basePoint, AssocArrayParameters parameters)
		{
			return new AssocArray(sourceEntities, basePoint, parameters);
		}

		/// <summary>The array an array entity belongs to; with no array entities made, none.</summary>
		public static AssocArray GetAssociativeArray(ObjectId entityId) => null;
		public static bool IsAssociativeArray(ObjectId entityId) => false;

		/// <summary>Turns an array entity into separate entities; with no array entities made, there is none to explode.</summary>
		public static void Explode(ObjectId entityId)
		{
		}

		public ObjectId EntityId => ObjectId.Null;
		public ObjectIdCollection SourceEntities => new ObjectIdCollection(sources.ToArray());

		public void AddSourceEntity(ObjectId entityId, Point3d basePoint) => sources.Add(entityId);
		public void RemoveSourceEntity(ObjectId entityId) => sources.Remove(entityId);
		public AssocArrayParameters GetParameters() => parameters;

		public ItemLocator[] getItems(bool skipErased) => new ItemLocator[0];
		public Matrix3d GetItemTransform(ItemLocator locator) => Matrix3d.Identity;
		public bool IsErased(ItemLocator locator) => false;

		public void TransformItemBy(ItemLocator locator, Matrix3d transform)
		{
		}

		public void DeleteItem(ItemLocator locator, bool erase)
		{
		}

		public void ResetItems()
		{
		}
	}
}
