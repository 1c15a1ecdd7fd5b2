// Stands in for the toolkit's colour (Teigha.Colors.Color): colours are equal when they are given the same way.
namespace Teigha.Colors
{
	public sealed partial class Color
	{
		public static bool operator ==(Color a, Color b)
		{
			return ReferenceEquals(a, b) || !ReferenceEquals(a, null) && !ReferenceEquals(b, null) && a.ColorMethod == b.ColorMethod && a.ColorIndex == b.ColorIndex;
		}

		public static bool operator !=(Color a, Color b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Color other && this == other;
		}

		public override int GetHashCode()
		{
			return (int)ColorMethod * 1000 + ColorIndex;
		}
	}
}
