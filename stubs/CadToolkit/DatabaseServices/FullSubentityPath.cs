// Stands in for the drawing toolkit's path to a subentity (Teigha.DatabaseServices.FullSubentityPath): the objects down to it and its id.
namespace Teigha.DatabaseServices
{
	public partial struct FullSubentityPath
	{
		readonly ObjectId[] objectIds;

		public FullSubentityPath(ObjectId[] objectIds, SubentityId subentityId)
		{
			this.objectIds = (ObjectId[])objectIds.Clone();
			SubentId = subentityId;
		}

		public SubentityId SubentId { get; }
		public bool IsNull => objectIds == null || objectIds.Length == 0;

		public ObjectId[] GetObjectIds()
		{
			return objectIds == null ? new ObjectId[0] : (ObjectId[])objectIds.Clone();
		}
	}
}
