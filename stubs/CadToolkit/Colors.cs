// Stands in for the drawing toolkit's colours (Teigha.Colors).
namespace Teigha.Colors
{
	public enum ColorMethod
	{
		ByLayer,
		ByBlock,
		ByAci,
		ByColor
	}

	/// <summary>A colour given by layer, by block, by its index (ACI) or by red, green and blue.</summary>
	public sealed class Color
	{
		readonly System.Drawing.Color rgb;

		Color(ColorMethod method, short index, System.Drawing.Color rgb = default(System.Drawing.Color))
		{
			ColorMethod = method;
			ColorIndex = index;
			this.rgb = rgb;
		}

		public static Color FromColorIndex(ColorMethod method, short index)
		{
			return new Color(method, method == ColorMethod.ByLayer ? (short)256 : method == ColorMethod.ByBlock ? (short)0 : index);
		}

		public static Color FromRgb(byte red, byte green, byte blue)
		{
			return new Color(ColorMethod.ByColor, 0, System.Drawing.Color.FromArgb(red, green, blue));
		}

		public static Color FromColor(System.Drawing.Color value)
		{
			return FromRgb(value.R, value.G, value.B);
		}

		public ColorMethod ColorMethod { get; }
		public short ColorIndex { get; }

		/// <summary>The red, green and blue of a colour given so (the stand-in keeps no table of the indexed colours).</summary>
		internal System.Drawing.Color Rgb => rgb;

		public override string ToString()
		{
			return ColorMethod == ColorMethod.ByLayer ? "BYLAYER" : ColorMethod == ColorMethod.ByBlock ? "BYBLOCK" :
				ColorMethod == ColorMethod.ByColor ? rgb.R + "," + rgb.G + "," + rgb.B : ColorIndex.ToString();
		}
	}
}
