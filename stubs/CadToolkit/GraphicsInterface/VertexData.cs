// Stands in for the toolkit's a mesh's or shell's vertex attributes (Teigha.GraphicsInterface.VertexData): none are kept, since nothing is drawn.
namespace Teigha.GraphicsInterface
{
	public class VertexData
	{
	}
}
