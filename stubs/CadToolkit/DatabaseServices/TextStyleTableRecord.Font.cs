// Stands in for the toolkit's text style (Teigha.DatabaseServices.TextStyleTableRecord): its other properties and font.
using Teigha.GraphicsInterface;

namespace Teigha.DatabaseServices
{
	public partial class TextStyleTableRecord
	{
		public bool IsShapeFile { get; set; }
		public bool IsVertical { get; set; }
		public double XScale { get; set; } = 1;
		public double PriorSize { get; set; }
		public double ObliquingAngle { get; set; }
		public string BigFontFileName { get; set; }
		public byte FlagBits { get; set; }
		public FontDescriptor Font { get; set; }
	}
}
