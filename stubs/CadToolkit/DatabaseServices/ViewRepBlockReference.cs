// Stands in for the toolkit's block reference of a model documentation view (Teigha.DatabaseServices.ViewRepBlockReference): the viewport it belongs to.
namespace Teigha.DatabaseServices
{
	public class ViewRepBlockReference : BlockReference
	{
		public ObjectId OwnerViewportId { get; set; }
	}
}
