// Stands in for the drawing toolkit's layout device (Teigha.GraphicsSystem.LayoutHelperDevice): set up over a device.
using System;
using Teigha.GraphicsInterface;

namespace Teigha.GraphicsSystem
{
	public partial class LayoutHelperDevice
	{
		/// <summary>A layout device over the given one for the database's active layout.</summary>
		public static LayoutHelperDevice SetupActiveLayoutViews(Device device, ContextForDbDatabase context)
		{
			return new LayoutHelperDevice(IntPtr.Zero, true);
		}
	}
}
