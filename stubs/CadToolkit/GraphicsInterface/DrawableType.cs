// Stands in for the toolkit's kinds of drawable (Teigha.GraphicsInterface.DrawableType).
namespace Teigha.GraphicsInterface
{
	public enum DrawableType
	{
		PointLight,
		AmbientLight
	}
}
