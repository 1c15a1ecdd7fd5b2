// Stands in for the toolkit's light attenuations (Teigha.GraphicsInterface.AttenuationType).
namespace Teigha.GraphicsInterface
{
	public enum AttenuationType
	{
		None,
		InverseLinear,
		InverseSquare
	}
}
