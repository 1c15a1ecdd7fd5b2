// Stands in for the toolkit's id pair (Teigha.DatabaseServices.IdPair): an object and its copy.
namespace Teigha.DatabaseServices
{
	public struct IdPair
	{
		internal IdPair(ObjectId key, ObjectId value, bool isCloned)
		{
			Key = key;
			Value = value;
			IsCloned = isCloned;
		}

		public ObjectId Key { get; }
		public ObjectId Value { get; }
		public bool IsCloned { get; }
	}
}
