// Stands in for the toolkit's text style for drawing text (Teigha.GraphicsInterface.TextStyle).
namespace Teigha.GraphicsInterface
{
	public class TextStyle
	{
	}
}
