// Stands in for the toolkit's RXObject (Teigha.Runtime): the members its callers use beside Runtime.cs.
using System;
using System.Collections.Generic;

namespace Teigha.Runtime
{
	public abstract partial class RXObject
	{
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
