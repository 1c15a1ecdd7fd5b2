// Stands in for the toolkit's texture from an image file (Teigha.GraphicsInterface.ImageFileTexture).
namespace Teigha.GraphicsInterface
{
	public class ImageFileTexture : MaterialTexture
	{
		public string SourceFileName { get; set; } = "";
	}
}
