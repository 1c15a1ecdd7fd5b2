// Stands in for the toolkit's kinds of variant value (Teigha.GraphicsInterface.VariantType): its callers name no value.
namespace Teigha.GraphicsInterface
{
	public enum VariantType
	{
	}
}
