// Stands in for the toolkit's RXObject (Teigha.Runtime.RXObject): its protocol extensions.
using System;

namespace Teigha.Runtime
{
	public abstract partial class RXObject
	{
		/// <summary>The native protocol extension of the class for this object; the stand-in keeps no native objects, so there is none.</summary>
		public IntPtr QueryX(RXClass protocolClass)
		{
			return IntPtr.Zero;
		}
	}
}
