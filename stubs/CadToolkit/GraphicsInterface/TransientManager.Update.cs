// Stands in for the toolkit's transient graphics (Teigha.GraphicsInterface.TransientManager): one transient drawn again or taken away, and free subdrawing modes.
using System.Linq;
using Teigha.Geometry;

namespace Teigha.GraphicsInterface
{
	public sealed partial class TransientManager
	{
		/// <summary>Draws a transient again; false when it is not one.</summary>
		public bool UpdateTransient(Drawable drawable, IntegerCollection viewportNumbers)
		{
			return transients.Any(t => t.Drawable == drawable) && new WorldDraw().Draw(drawable);
		}

		public bool EraseTransient(Drawable drawable, IntegerCollection viewportNumbers)
		{
			return transients.RemoveAll(t => t.Drawable == drawable) > 0;
		}

		/// <summary>The first subdrawing mode from the one given that no transient of the mode uses; it is also handed back in subDrawingMode.</summary>
		public int GetFreeSubDrawingMode(TransientDrawingMode mode, IntegerCollection viewportNumbers, ref int subDrawingMode)
		{
			int free = subDrawingMode;
			while (transients.Any(t => t.Mode == mode && t.SubDrawingMode == free))
				free++;
			return subDrawingMode = free;
		}
	}
}
