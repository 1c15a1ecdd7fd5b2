// Stands in for the toolkit's LISP function attribute (Teigha.Runtime): marks a method the host calls as a LISP function.
using System;

namespace Teigha.Runtime
{
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class LispFunctionAttribute : Attribute
	{
		public LispFunctionAttribute(string globalName)
		{
			GlobalName = globalName;
		}

		public string GlobalName { get; }
	}
}
