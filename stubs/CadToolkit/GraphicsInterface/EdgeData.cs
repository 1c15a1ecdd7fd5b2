// Stands in for the toolkit's a mesh's or shell's edge attributes (Teigha.GraphicsInterface.EdgeData): none are kept, since nothing is drawn.
namespace Teigha.GraphicsInterface
{
	public class EdgeData
	{
	}
}
