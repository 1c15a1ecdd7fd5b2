// Stands in for the drawing toolkit's rendering device (Teigha.GraphicsSystem.Device): its views, and its size given as a box.
using System;
using System.Collections.Generic;
using System.Drawing;
using Teigha.Geometry;

namespace Teigha.GraphicsSystem
{
	public partial class Device
	{
		private protected readonly List<View> views = new List<View>();

		public View ViewAt(int viewIndex)
		{
			return views[viewIndex];
		}

		public void OnSize(Extents2d outputRectangle)
		{
			OnSize(Rectangle.FromLTRB((int)Math.Round(outputRectangle.MinPoint.X), (int)Math.Round(outputRectangle.MinPoint.Y),
				(int)Math.Round(outputRectangle.MaxPoint.X), (int)Math.Round(outputRectangle.MaxPoint.Y)));
		}
	}
}
