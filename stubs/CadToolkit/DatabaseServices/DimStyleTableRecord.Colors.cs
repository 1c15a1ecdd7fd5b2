// Stands in for the drawing toolkit's dimension style (Teigha.DatabaseServices.DimStyleTableRecord): the colours of its lines and text.
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	public partial class DimStyleTableRecord
	{
		public Color Dimclrd { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
		public Color Dimclrt { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
	}
}
