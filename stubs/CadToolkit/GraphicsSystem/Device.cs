// Stands in for the drawing toolkit's rendering device (Teigha.GraphicsSystem.Device).
using System;
using System.Drawing;
using Teigha.Runtime;

namespace Teigha.GraphicsSystem
{
	/// <summary>A device that draws views; the stand-in renders nothing, it keeps its settings.</summary>
	public partial class Device : RXObject
	{
		readonly Dictionary properties = new Dictionary();

		protected internal Device(IntPtr unmanagedObjPtr, bool autoDelete) : base(unmanagedObjPtr, autoDelete)
		{
		}

		/// <summary>The 256 colours of a light background: index i is grey level i.</summary>
		public static Color[] LightPalette
		{
			get
			{
				var palette = new Color[256];
				for (int i = 0; i < 256; i++)
					palette[i] = Color.FromArgb(i, i, i);
				return palette;
			}
		}

		public Dictionary Properties => properties;
		public Color[] LogicalPalette { get; private set; }
		public Rectangle Size { get; private set; }
		public Color BackgroundColor { get; set; }

		public void SetLogicalPalette(Color[] palette)
		{
			LogicalPalette = palette;
		}

		public void OnSize(Rectangle outputRectangle)
		{
			Size = outputRectangle;
		}

		public void Update()
		{
		}
	}
}
