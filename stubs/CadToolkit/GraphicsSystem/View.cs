// Stands in for the drawing toolkit's view of a device (Teigha.GraphicsSystem.View): the drawables it shows; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Drawing;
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

		/// <summary>A view of a device made in the stand-in shows no viewport of a drawing.</summary>
		public ClientViewInfo ClientViewInfo => new ClientViewInfo(0);

		public void Add(Drawable drawable)
		{
			drawables.Add(drawable);
		}

		/// <summary>The view's picture of the area; nothing is rendered, so it is blank.</summary>
		public Bitmap GetSnapshot(Rectangle area)
		{
			return new Bitmap(Math.Max(area.Width, 1), Math.Max(area.Height, 1));
		}
	}
}
