// Stands in for the toolkit's pixel orders of a raster image (Teigha.GraphicsInterface.ImageOrg): its callers name no value.
namespace Teigha.GraphicsInterface
{
	public enum ImageOrg
	{
	}
}
