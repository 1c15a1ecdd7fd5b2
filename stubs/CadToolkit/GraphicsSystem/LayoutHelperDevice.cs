// Stands in for the drawing toolkit's layout device (Teigha.GraphicsSystem.LayoutHelperDevice): the type a bitmap export takes.
using System;
using Teigha.Runtime;

namespace Teigha.GraphicsSystem
{
	public partial class LayoutHelperDevice : Device
	{
		protected internal LayoutHelperDevice(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
		{
		}
	}
}
