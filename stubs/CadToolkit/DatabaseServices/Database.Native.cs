// Stands in for the drawing toolkit's native side of Database (Teigha.DatabaseServices): what 015's export parameters call.
using System;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>A database over a native one. The stand-in has no native databases, so it is a new, empty one.</summary>
		internal Database(IntPtr unmanagedPointer, bool autoDelete) : this(false, true)
		{
		}

		internal unsafe OdDbDatabase* GetImpObj()
		{
			OdDbDatabase* p = (OdDbDatabase*)UnmanagedObject.ToPointer();
			GC.KeepAlive(this);
			return p;
		}
	}
}
