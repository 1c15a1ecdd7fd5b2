// Stands in for the toolkit's handler of a renamed layer state's events (Teigha.DatabaseServices.LayerStateRenameEventHandler).
namespace Teigha.DatabaseServices
{
	public delegate void LayerStateRenameEventHandler(object sender, LayerStateRenameEventArgs e);
}
