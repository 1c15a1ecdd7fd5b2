// Stands in for the drawing toolkit's ways a transparency is given (Teigha.Colors.TransparencyMethod): by an alpha, or by block.
namespace Teigha.Colors
{
	public enum TransparencyMethod
	{
		ByAlpha,
		ByBlock
	}
}
