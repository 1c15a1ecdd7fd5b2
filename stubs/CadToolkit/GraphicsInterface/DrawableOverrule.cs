// Stands in for the toolkit's drawable overrule (Teigha.GraphicsInterface.DrawableOverrule).
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public abstract class DrawableOverrule : Overrule
	{
		/// <summary>Draws as if this overrule were not there: the next overrule that applies, or the drawable itself.</summary>
		public virtual bool WorldDraw(Drawable drawable, WorldDraw wd)
		{
			return wd.DrawNext(drawable);
		}

		public virtual void ViewportDraw(Drawable drawable, ViewportDraw vd)
		{
			vd.DrawNext(drawable);
		}
	}
}
