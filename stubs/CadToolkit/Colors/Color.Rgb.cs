// Stands in for the drawing toolkit's colours (Teigha.Colors.Color): colours by red, green and blue.
namespace Teigha.Colors
{
	public sealed partial class Color
	{
		Color(byte red, byte green, byte blue) : this(ColorMethod.ByColor, -1)
		{
			Red = red;
			Green = green;
			Blue = blue;
		}

		public byte Red { get; }
		public byte Green { get; }
		public byte Blue { get; }

		public static Color FromRgb(byte red, byte green, byte blue)
		{
			return new Color(red, green, blue);
		}

		public static Color FromColor(System.Drawing.Color color)
		{
			return new Color(color.R, color.G, color.B);
		}
	}
}
