// Stands in for the toolkit's traits a drawable sets before it draws (Teigha.GraphicsInterface.DrawableTraits).
namespace Teigha.GraphicsInterface
{
	public class DrawableTraits : SubEntityTraits
	{
		public enum LayerFlags
		{
		}

		protected internal DrawableTraits()
		{
		}
	}
}
