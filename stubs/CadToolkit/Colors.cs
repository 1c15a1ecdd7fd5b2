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
	public sealed partial class Color
	{
		Color(ColorMethod method, short index)
		{
			ColorMethod = method;
			ColorIndex = index;
		}

		public static Color FromColorIndex(ColorMethod method, short index)
		{
			return new Color(method, method == ColorMethod.ByLayer ? (short)256 : method == ColorMethod.ByBlock ? (short)0 : index);
		}

		public ColorMethod ColorMethod { get; }
		public short ColorIndex { get; }

		public override string ToString()
		{
			return ColorMethod == ColorMethod.ByLayer ? "BYLAYER" : ColorMethod == ColorMethod.ByBlock ? "BYBLOCK" : ColorMethod == ColorMethod.ByColor ? Red + "," + Green + "," + Blue : ColorIndex.ToString();
		}
	}
}
