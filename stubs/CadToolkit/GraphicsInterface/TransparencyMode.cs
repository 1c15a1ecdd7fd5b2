// Stands in for the drawing toolkit's raster transparency modes (Teigha.GraphicsInterface.TransparencyMode).
namespace Teigha.GraphicsInterface
{
	public enum TransparencyMode
	{
		TransparencyDefault,
		TransparencyOff,
		Transparency1Bit,
		Transparency8Bit
	}
}
