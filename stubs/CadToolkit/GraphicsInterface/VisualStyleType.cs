// Stands in for the toolkit's kinds of visual style (Teigha.GraphicsInterface.VisualStyleType): the values its callers name.
namespace Teigha.GraphicsInterface
{
	public enum VisualStyleType
	{
		Brighten,
		Realistic
	}
}
