// Stands in for the toolkit's a mesh's or shell's face attributes (Teigha.GraphicsInterface.FaceData): none are kept, since nothing is drawn.
namespace Teigha.GraphicsInterface
{
	public class FaceData
	{
	}
}
