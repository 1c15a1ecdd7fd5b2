// Stands in for the toolkit's handler of a deleted layer state's event (Teigha.DatabaseServices.LayerStateDeletedEventHandler).
namespace Teigha.DatabaseServices
{
	public delegate void LayerStateDeletedEventHandler(object sender, LayerStateDeletedEventArgs e);
}
