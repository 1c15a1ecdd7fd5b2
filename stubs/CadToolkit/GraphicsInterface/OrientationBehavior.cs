// Stands in for the toolkit's ways of orienting drawn geometry to the view (Teigha.GraphicsInterface.OrientationBehavior).
namespace Teigha.GraphicsInterface
{
	public enum OrientationBehavior
	{
	}
}
