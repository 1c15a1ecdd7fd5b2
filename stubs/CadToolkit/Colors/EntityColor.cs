// Stands in for the drawing toolkit's entity colour (Teigha.Colors.EntityColor): red, green and blue.
namespace Teigha.Colors
{
	public struct EntityColor
	{
		public EntityColor(byte red, byte green, byte blue)
		{
			Red = red;
			Green = green;
			Blue = blue;
		}

		public byte Red { get; }
		public byte Green { get; }
		public byte Blue { get; }

		readonly ColorMethod? method;

		public EntityColor(ColorMethod method) : this()
		{
			this.method = method;
		}

		/// <summary>ByColor for a colour given by red, green and blue.</summary>
		public ColorMethod ColorMethod => method ?? ColorMethod.ByColor;
	}
}
