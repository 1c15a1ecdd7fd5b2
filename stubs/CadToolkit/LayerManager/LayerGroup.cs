// Stands in for the drawing toolkit's layer group (Teigha.LayerManager.LayerGroup): a filter that lists its layers.
namespace Teigha.LayerManager
{
	public class LayerGroup : LayerFilter
	{
		public LayerCollection LayerIds { get; } = new LayerCollection();
	}
}
