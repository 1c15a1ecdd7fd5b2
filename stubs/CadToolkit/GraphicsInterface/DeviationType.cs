// Stands in for the toolkit's kinds of tessellation tolerance (Teigha.GraphicsInterface.DeviationType): its callers name no value.
namespace Teigha.GraphicsInterface
{
	public enum DeviationType
	{
	}
}
