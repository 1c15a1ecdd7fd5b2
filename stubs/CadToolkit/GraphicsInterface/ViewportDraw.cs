// Stands in for the toolkit's per-viewport drawing context (Teigha.GraphicsInterface.ViewportDraw): nothing is rendered.
namespace Teigha.GraphicsInterface
{
	public partial class ViewportDraw
	{
		internal ViewportDraw()
		{
		}
	}
}
