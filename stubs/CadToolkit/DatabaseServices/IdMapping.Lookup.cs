// Stands in for the toolkit's id mapping (Teigha.DatabaseServices.IdMapping): the pair of an object.
namespace Teigha.DatabaseServices
{
	public partial class IdMapping
	{
		public IdPair Lookup(ObjectId key)
		{
			IdPair pair = pairs.Find(p => p.Key == key);
			if (pair.Key.IsNull)
				throw new Runtime.Exception("eKeyNotFound");
			return pair;
		}
	}
}
