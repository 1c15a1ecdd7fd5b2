// Stands in for the toolkit's handler of a layer state's events (Teigha.DatabaseServices.LayerStateEventHandler).
namespace Teigha.DatabaseServices
{
	public delegate void LayerStateEventHandler(object sender, LayerStateEventArgs e);
}
