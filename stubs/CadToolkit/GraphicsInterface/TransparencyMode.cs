// Stands in for the drawing toolkit's raster transparency modes (Teigha.GraphicsInterface.TransparencyMode).
namespace Teigha.GraphicsInterface
{
	public enum TransparencyMode
	{
		Transparency8Bit
	}
}
