// Stands in for the toolkit's selection settings of drawn geometry (Teigha.GraphicsInterface.SelectionFlags): its callers name no value.
namespace Teigha.GraphicsInterface
{
	public enum SelectionFlags
	{
	}
}
