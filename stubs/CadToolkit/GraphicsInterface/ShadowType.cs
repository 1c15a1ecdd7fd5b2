// Stands in for the toolkit's kinds of shadow (Teigha.GraphicsInterface.ShadowType).
namespace Teigha.GraphicsInterface
{
	public enum ShadowType
	{
		RayTraced,
		ShadowMaps,
		AreaSampled
	}
}
