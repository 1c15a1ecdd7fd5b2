// Stands in for the drawing toolkit's tree of layer filters (Teigha.LayerManager.LayerFilterTree): its root and the current filter.
namespace Teigha.LayerManager
{
	public class LayerFilterTree
	{
		public LayerFilterTree(LayerFilter root, LayerFilter current)
		{
			Root = root;
			Current = current;
		}

		public LayerFilter Root { get; }
		public LayerFilter Current { get; }
	}
}
