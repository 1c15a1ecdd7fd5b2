// Stands in for the toolkit's visual style traits (Teigha.GraphicsInterface.VisualStyleProperty).
namespace Teigha.GraphicsInterface
{
	public enum VisualStyleProperty
	{
		FaceOpacity,
		EdgeModel
	}
}
