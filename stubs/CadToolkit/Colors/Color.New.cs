// Stands in for the drawing toolkit's colours (Teigha.Colors.Color): a new colour, which is by layer.
namespace Teigha.Colors
{
	public sealed partial class Color
	{
		public Color() : this(ColorMethod.ByLayer, 256)
		{
		}
	}
}
