// Stands in for the toolkit's id pair (Teigha.DatabaseServices.IdPair): an object and its copy.
namespace Teigha.DatabaseServices
{
	public struct IdPair
	{
		internal IdPair(ObjectId key, ObjectId value, bool isCloned) : this(key, value, isCloned, false)
		{
		}

		internal IdPair(ObjectId key, ObjectId value, bool isCloned, bool isPrimary)
		{
			Key = key;
			Value = value;
			IsCloned = isCloned;
			IsPrimary = isPrimary;
		}

		public ObjectId Key { get; }
		public ObjectId Value { get; }
		public bool IsCloned { get; }
		public bool IsPrimary { get; }

		public IdPair(ObjectId key, ObjectId value, bool isCloned, bool isPrimary, bool isOwnerTranslated) : this(key, value, isCloned, isPrimary)
		{
			IsOwnerTranslated = isOwnerTranslated;
		}

		public bool IsOwnerTranslated { get; }
	}
}
