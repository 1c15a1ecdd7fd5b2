// Stands in for the toolkit's drawable (Teigha.GraphicsInterface.Drawable): what can be drawn; nothing is rendered.
using System;
using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public abstract class Drawable : RXObject
	{
		protected internal Drawable(IntPtr unmanagedObjPtr, bool autoDelete) : base(unmanagedObjPtr, autoDelete)
		{
		}

		protected Drawable() : base(IntPtr.Zero, true)
		{
		}

		/// <summary>A drawable of no drawing has no id.</summary>
		public virtual ObjectId Id => ObjectId.Null;
		public virtual bool IsPersistent => false;

		/// <summary>Draws through the overrules that apply, then the drawable's own world drawing; true when that drew it all.</summary>
		public bool WorldDraw(WorldDraw wd)
		{
			return wd.Draw(this);
		}

		/// <summary>Draws the drawable's per-viewport part, through the overrules that apply.</summary>
		public void ViewportDraw(ViewportDraw vd)
		{
			vd.Draw(this);
		}

		protected virtual int SubSetAttributes(DrawableTraits traits)
		{
			return 0;
		}

		/// <summary>The drawable's own drawing, which draws nothing; true: there is no per-viewport part.</summary>
		protected internal virtual bool SubWorldDraw(WorldDraw wd)
		{
			return true;
		}

		protected internal virtual void SubViewportDraw(ViewportDraw vd)
		{
		}

		protected virtual int SubViewportDrawLogicalFlags(ViewportDraw vd)
		{
			return 0;
		}
	}
}
