// Stands in for the toolkit's reference from a proxy to another object (Teigha.DatabaseServices.DBObjectReference).
namespace Teigha.DatabaseServices
{
	public enum ReferenceType
	{
		SoftPointer,
		HardPointer,
		SoftOwnership,
		HardOwnership
	}

	public class DBObjectReference
	{
		internal DBObjectReference(ObjectId objectId, ReferenceType kind)
		{
			ObjectId = objectId;
			Kind = kind;
		}

		public ObjectId ObjectId { get; }
		public ReferenceType Kind { get; }
	}
}
