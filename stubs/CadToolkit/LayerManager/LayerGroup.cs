// Stands in for the drawing toolkit's layer group (Teigha.LayerManager.LayerGroup): a filter that lists its layers.
using System.Linq;
using Teigha.DatabaseServices;

namespace Teigha.LayerManager
{
	public class LayerGroup : LayerFilter
	{
		public LayerCollection LayerIds { get; } = new LayerCollection();

		public override bool IsIdFilter => true;

		/// <summary>A group lets through the layers it lists.</summary>
		public override bool Filter(LayerTableRecord layer)
		{
			return Enumerable.Range(0, LayerIds.Count).Any(i => LayerIds[i] == layer.ObjectId);
		}
	}
}
