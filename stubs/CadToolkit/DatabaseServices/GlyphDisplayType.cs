// Stands in for the toolkit's ways of showing a light's glyph (Teigha.DatabaseServices.GlyphDisplayType).
namespace Teigha.DatabaseServices
{
	public enum GlyphDisplayType
	{
		Auto
	}
}
