// Stands in for the toolkit's kinds of regeneration (Teigha.GraphicsInterface.RegenType): the values its callers name.
namespace Teigha.GraphicsInterface
{
	public enum RegenType
	{
		StandardDisplay,
		RenderCommand,
		ForExplode
	}
}
