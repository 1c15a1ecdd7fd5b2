// Stands in for the drawing toolkit's runtime class description (Teigha.Runtime.RXClass).
using System;

namespace Teigha.Runtime
{
	/// <summary>Describes a toolkit class by its managed type.</summary>
	public sealed class RXClass : RXObject
	{
		internal RXClass(Type type) : base(IntPtr.Zero, true)
		{
			Name = type.Name;
		}

		public string Name { get; }
	}
}
