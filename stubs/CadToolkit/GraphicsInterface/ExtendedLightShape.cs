// Stands in for the toolkit's shapes of an extended light (Teigha.GraphicsInterface.ExtendedLightShape).
namespace Teigha.GraphicsInterface
{
	public enum ExtendedLightShape
	{
		Linear,
		Cylinder
	}
}
