// Stands in for the toolkit's clipping boundary of drawn geometry (Teigha.GraphicsInterface.ClipBoundary).
namespace Teigha.GraphicsInterface
{
	public class ClipBoundary
	{
	}
}
