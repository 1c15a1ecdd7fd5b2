// Stands in for the toolkit's id of an object through the block references it sits in (Teigha.DatabaseServices.CompoundObjectId).
namespace Teigha.DatabaseServices
{
	public class CompoundObjectId
	{
		CompoundObjectId(ObjectId id)
		{
			LeafId = id;
		}

		public ObjectId LeafId { get; }

		public static CompoundObjectId NullId()
		{
			return new CompoundObjectId(ObjectId.Null);
		}

		internal static CompoundObjectId Of(ObjectId id)
		{
			return new CompoundObjectId(id);
		}
	}
}
