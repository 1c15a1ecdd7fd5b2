// Stands in for the toolkit's per-viewport drawing context (Teigha.GraphicsInterface.ViewportDraw): nothing is rendered;
// a drawable goes through the drawable overrules that apply to it, then its own per-viewport drawing.
using System;
using System.Collections.Generic;
using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public partial class ViewportDraw : CommonDraw
	{
		/// <summary>For each drawable being drawn (innermost last), the overrules still to run.</summary>
		readonly Stack<Queue<DrawableOverrule>> pending = new Stack<Queue<DrawableOverrule>>();

		protected internal ViewportDraw()
		{
			Geometry = new ViewportGeometry();
			SubEntityTraits = new SubEntityTraits();
		}

		public virtual ViewportGeometry Geometry { get; }
		public override SubEntityTraits SubEntityTraits { get; }
		public override Geometry RawGeometry => Geometry;

		public virtual ObjectId ViewportObjectId => ObjectId.Null;
		public virtual int SequenceNumber => 0;

		public virtual bool IsValidId(IntPtr id)
		{
			return false;
		}

		internal void Draw(Drawable drawable)
		{
			pending.Push(new Queue<DrawableOverrule>(Overrule.For<DrawableOverrule>(drawable)));
			try
			{
				DrawNext(drawable);
			}
			finally
			{
				pending.Pop();
			}
		}

		internal void DrawNext(Drawable drawable)
		{
			Queue<DrawableOverrule> overrules = pending.Peek();
			if (overrules.Count == 0)
				drawable.SubViewportDraw(this);
			else
				overrules.Dequeue().ViewportDraw(drawable, this);
		}
	}
}
