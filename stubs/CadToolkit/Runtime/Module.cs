// Stands in for the drawing toolkit's loaded module (Teigha.Runtime.Module).
using System;

namespace Teigha.Runtime
{
	/// <summary>A native module of the toolkit; none load in the stand-in.</summary>
	public abstract class Module : RXObject
	{
		protected internal Module(IntPtr unmanagedObjPtr, bool autoDelete) : base(unmanagedObjPtr, autoDelete)
		{
		}
	}
}
