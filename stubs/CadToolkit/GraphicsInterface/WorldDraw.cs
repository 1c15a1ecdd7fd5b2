// Stands in for the toolkit's drawing context (Teigha.GraphicsInterface.WorldDraw). Nothing is rendered:
// a drawable goes through the drawable overrules that apply to it, and its own drawing draws nothing.
using System.Collections.Generic;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public class WorldDraw : CommonDraw
	{
		/// <summary>For each drawable being drawn (innermost last), the overrules still to run.</summary>
		readonly Stack<Queue<DrawableOverrule>> pending = new Stack<Queue<DrawableOverrule>>();

		protected internal WorldDraw()
		{
			Geometry = new WorldGeometry(this);
			SubEntityTraits = new SubEntityTraits();
		}

		public virtual WorldGeometry Geometry { get; }
		public override SubEntityTraits SubEntityTraits { get; }
		public override Geometry RawGeometry => Geometry;

		internal bool Draw(Drawable drawable)
		{
			pending.Push(new Queue<DrawableOverrule>(Overrule.For<DrawableOverrule>(drawable)));
			try
			{
				return DrawNext(drawable);
			}
			finally
			{
				pending.Pop();
			}
		}

		internal bool DrawNext(Drawable drawable)
		{
			Queue<DrawableOverrule> overrules = pending.Peek();
			return overrules.Count == 0 ? drawable.SubWorldDraw(this) : overrules.Dequeue().WorldDraw(drawable, this);
		}
	}
}
