// Stands in for the toolkit's shadow settings of drawn geometry (Teigha.GraphicsInterface.ShadowFlags): the values its callers name.
namespace Teigha.GraphicsInterface
{
	public enum ShadowFlags
	{
		ShadowsIgnore
	}
}
