// Stands in for the toolkit's layer states of a drawing (Teigha.DatabaseServices.LayerStateManager): writing one to a file.
using System.IO;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class LayerStateManager
	{
		/// <summary>Writes the layer state to the file in the stand-in's own plain form: its name, then a line for each layer (name, colour, linetype).</summary>
		public void ExportLayerState(string name, string fileName)
		{
			var state = Find(name);
			File.WriteAllLines(fileName, new[] { name }.Concat(state.Layers.Select(layer => layer.Key + "\t" + layer.Value.Color + "\t" + layer.Value.Linetype.Handle.Value)));
		}
	}
}
