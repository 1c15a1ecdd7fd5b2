// Stands in for the toolkit's sources of a drawn raster image (Teigha.GraphicsInterface.ImageSource): its callers name no value.
namespace Teigha.GraphicsInterface
{
	public enum ImageSource
	{
	}
}
