// Stands in for the CAD application's colour dialog (IntelliCAD.Windows.ColorDialog): the indexed colours to choose from.
using System.Collections.Generic;
using System.Linq;
using Teigha.Colors;

namespace IntelliCAD.Windows
{
	public class ColorDialog
	{
		public bool IncludeByBlockByLayer { get; set; }
		public Color Color { get; set; }

		/// <summary>Lists ByLayer and ByBlock (when included) and the indexes 1 to 255; true when one was chosen.</summary>
		public bool? ShowModal()
		{
			var colors = new List<Color>();
			if (IncludeByBlockByLayer)
				colors.AddRange(new[] { Color.FromColorIndex(ColorMethod.ByLayer, 256), Color.FromColorIndex(ColorMethod.ByBlock, 0) });
			for (short index = 1; index <= 255; index++)
				colors.Add(Color.FromColorIndex(ColorMethod.ByAci, index));
			int current = colors.FindIndex(color => Color != null && color.ColorMethod == Color.ColorMethod && color.ColorIndex == Color.ColorIndex);
			int chosen = ListDialog.Choose("Color", colors.Select(color => color.ToString()).ToArray(), current);
			if (chosen < 0)
				return false;
			Color = colors[chosen];
			return true;
		}
	}
}
