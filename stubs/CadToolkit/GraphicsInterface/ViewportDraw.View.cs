// Stands in for the toolkit's per-viewport drawing context (Teigha.GraphicsInterface.ViewportDraw): its view and its output.
namespace Teigha.GraphicsInterface
{
	public partial class ViewportDraw
	{
		/// <summary>The view drawn into: the plain view down the Z axis.</summary>
		public Viewport Viewport { get; } = new PlainView();

		public ViewportGeometry Geometry { get; } = new ViewportGeometry();

		sealed class PlainView : Viewport
		{
		}
	}
}
