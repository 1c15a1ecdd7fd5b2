// Stands in for the drawing toolkit's layer properties in one viewport (Teigha.DatabaseServices.LayerViewportProperties).
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	/// <summary>A layer's colour, line weight and transparency in a viewport: the layer's own until overridden.</summary>
	public class LayerViewportProperties
	{
		internal LayerViewportProperties(LayerTableRecord layer)
		{
			Color = layer.Color;
			LineWeight = layer.LineWeight;
			Transparency = layer.Transparency;
		}

		public Color Color { get; set; }
		public bool IsColorOverridden { get; set; }
		public LineWeight LineWeight { get; set; }
		public bool IsLineWeightOverridden { get; set; }
		public Transparency Transparency { get; set; }
		public bool IsTransparencyOverridden { get; set; }

		internal bool IsOverridden => IsColorOverridden || IsLineWeightOverridden || IsTransparencyOverridden;
	}
}
