// Stands in for the toolkit's per-viewport drawing context (Teigha.GraphicsInterface.ViewportDraw): its view.
namespace Teigha.GraphicsInterface
{
	public partial class ViewportDraw
	{
		/// <summary>The view drawn into: the plain view down the Z axis.</summary>
		public virtual Viewport Viewport { get; } = new PlainView();

		sealed class PlainView : Viewport
		{
		}
	}
}
