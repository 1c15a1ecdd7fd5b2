// Stands in for the toolkit's layer (Teigha.DatabaseServices.LayerTableRecord): its other properties and its overrides by viewport.
using System.Collections.Generic;
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	public partial class LayerTableRecord
	{
		readonly Dictionary<ObjectId, LayerViewportProperties> viewportOverrides = new Dictionary<ObjectId, LayerViewportProperties>();

		public string Description { get; set; }
		public bool IsHidden { get; set; }
		public bool IsPlottable { get; set; } = true;
		public bool IsReconciled { get; set; }
		public bool IsUsed { get; internal set; }
		public LineWeight LineWeight { get; set; } = LineWeight.ByLineWeightDefault;
		public ObjectId MaterialId { get; set; }
		public Transparency Transparency { get; set; }
		public bool ViewportVisibilityDefault { get; set; }

		/// <summary>Whether anything is overridden for the viewport.</summary>
		public bool HasViewportOverrides(ObjectId viewportId)
		{
			return viewportOverrides.TryGetValue(viewportId, out LayerViewportProperties properties) && properties.IsOverridden;
		}

		/// <summary>The layer's properties in the viewport, kept from the first time they are asked for.</summary>
		public LayerViewportProperties GetViewportOverrides(ObjectId viewportId)
		{
			if (!viewportOverrides.TryGetValue(viewportId, out LayerViewportProperties properties))
				viewportOverrides[viewportId] = properties = new LayerViewportProperties(this);
			return properties;
		}

		public void RemoveAllOverrides()
		{
			viewportOverrides.Clear();
		}
	}
}
