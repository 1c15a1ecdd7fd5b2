// Stands in for the toolkit's id mapping (Teigha.DatabaseServices.IdMapping): the pair of a source id.
namespace Teigha.DatabaseServices
{
	public partial class IdMapping
	{
		/// <summary>The pair whose key is the id; an exception when the copy made none.</summary>
		public IdPair Lookup(ObjectId key)
		{
			if (!TryGetValue(key, out ObjectId value))
				throw new Runtime.Exception("eKeyNotFound: " + key.Handle + " is not in the mapping.");
			return new IdPair(key, value, true);
		}
	}
}
