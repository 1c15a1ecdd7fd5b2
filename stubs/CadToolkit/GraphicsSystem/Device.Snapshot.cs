// Stands in for the drawing toolkit's rendering device (Teigha.GraphicsSystem.Device): its size and its picture.
using System;
using System.Drawing;

namespace Teigha.GraphicsSystem
{
	public partial class Device
	{
		/// <summary>The area the device draws in, as set by OnSize.</summary>
		public Rectangle GetSizeRect()
		{
			return Size;
		}

		/// <summary>The device's picture of the area; nothing is rendered, so it is blank.</summary>
		public Bitmap GetSnapshot(Rectangle area)
		{
			return new Bitmap(Math.Max(area.Width, 1), Math.Max(area.Height, 1));
		}
	}
}
