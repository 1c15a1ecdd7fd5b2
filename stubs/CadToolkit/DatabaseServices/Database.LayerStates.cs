// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): its layer states.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		LayerStateManager layerStateManager;

		public LayerStateManager LayerStateManager => layerStateManager ?? (layerStateManager = new LayerStateManager(this));
	}
}
