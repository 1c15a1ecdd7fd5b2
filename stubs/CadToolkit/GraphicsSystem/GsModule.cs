// Stands in for the drawing toolkit's rendering module (Teigha.GraphicsSystem.GsModule).
using System;
using Teigha.Runtime;

namespace Teigha.GraphicsSystem
{
	/// <summary>A native rendering module; none load in the stand-in (DynamicLinker answers null), so this is only the type callers cast to.</summary>
	public abstract class GsModule : Module
	{
		protected internal GsModule(IntPtr unmanagedObjPtr, bool autoDelete) : base(unmanagedObjPtr, autoDelete)
		{
		}

		public abstract Device CreateBitmapDevice();
	}
}
