// Stands in for the toolkit's ways of placing drawn geometry in the view (Teigha.GraphicsInterface.PositionBehavior).
namespace Teigha.GraphicsInterface
{
	public enum PositionBehavior
	{
	}
}
