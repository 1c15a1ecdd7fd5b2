// Stands in for the toolkit's RXObject (Teigha.Runtime): native-object access that 015's wrappers call, and the members its other callers use beside Runtime.cs.
using System;
using System.Collections.Generic;

namespace Teigha.Runtime
{
	public abstract partial class RXObject
	{
		/// <summary>The managed object for a native pointer. The stand-in keeps no native objects, so there is none to hand back.</summary>
		public static RXObject Create(IntPtr unmanagedPointer, bool autoDelete)
		{
			return null;
		}

		internal unsafe OdRxObject* GetImpObj()
		{
			OdRxObject* p = (OdRxObject*)UnmanagedObject.ToPointer();
			GC.KeepAlive(this);
			return p;
		}

		static readonly Dictionary<Type, RXClass> classes = new Dictionary<Type, RXClass>();

		/// <summary>The one RXClass of a type.</summary>
		public static RXClass GetClass(Type type)
		{
			if (!classes.TryGetValue(type, out RXClass rxClass))
				classes[type] = rxClass = new RXClass(type);
			return rxClass;
		}
	}
}
