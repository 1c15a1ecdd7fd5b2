// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): its material by id.
namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		public ObjectId MaterialId { get; set; }
	}
}
