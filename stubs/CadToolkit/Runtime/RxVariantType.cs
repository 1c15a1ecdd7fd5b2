// Stands in for the drawing toolkit's kinds of variant value (Teigha.Runtime.RxVariantType): those its callers name, an empty one and the rest.
namespace Teigha.Runtime
{
	public enum RxVariantType
	{
		RX_VAR_EMPTY,
		RX_VAR_BOOL,
		RX_VAR_STR,
		RX_VAR_OTHER
	}
}
