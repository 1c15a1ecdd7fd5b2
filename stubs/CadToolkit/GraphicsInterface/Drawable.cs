// Stands in for the toolkit's drawable (Teigha.GraphicsInterface.Drawable): what can be drawn; nothing is rendered.
using System;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public abstract class Drawable : RXObject
	{
		protected internal Drawable(IntPtr unmanagedObjPtr, bool autoDelete) : base(unmanagedObjPtr, autoDelete)
		{
		}
	}
}
