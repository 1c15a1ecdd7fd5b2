// Stands in for the drawing toolkit's native-object access on RXObject (Teigha.Runtime): what 015's wrappers call.
using System;

namespace Teigha.Runtime
{
	public abstract partial class RXObject
	{
		/// <summary>The managed object for a native pointer. The stand-in keeps no native objects, so there is none to hand back.</summary>
		internal static RXObject Create(IntPtr unmanagedPointer, bool autoDelete)
		{
			return null;
		}

		internal unsafe OdRxObject* GetImpObj()
		{
			OdRxObject* p = (OdRxObject*)UnmanagedObject.ToPointer();
			GC.KeepAlive(this);
			return p;
		}
	}
}
