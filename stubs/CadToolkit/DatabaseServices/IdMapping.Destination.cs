// Stands in for the toolkit's map of cloned ids (Teigha.DatabaseServices.IdMapping): the drawing copied into, and the pair of an id.
namespace Teigha.DatabaseServices
{
	public partial class IdMapping
	{
		public Database DestinationDatabase { get; set; }

		public IdPair this[ObjectId key] => Lookup(key);
	}
}
