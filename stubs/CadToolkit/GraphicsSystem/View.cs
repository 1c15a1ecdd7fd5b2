// Stands in for the drawing toolkit's view of a device (Teigha.GraphicsSystem.View): the drawables it shows; nothing is rendered.
using System;
using System.Collections.Generic;
using Teigha.GraphicsInterface;
using Teigha.Runtime;

namespace Teigha.GraphicsSystem
{
	public class View : RXObject
	{
		readonly List<Drawable> drawables = new List<Drawable>();

		internal View() : base(IntPtr.Zero, true)
		{
		}

		internal IReadOnlyList<Drawable> Drawables => drawables;

		public void Add(Drawable drawable)
		{
			drawables.Add(drawable);
		}
	}
}
