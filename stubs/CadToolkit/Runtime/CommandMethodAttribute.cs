// Stands in for the toolkit's command attribute (Teigha.Runtime): marks a method the host runs as a command.
using System;

namespace Teigha.Runtime
{
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class CommandMethodAttribute : Attribute
	{
		public CommandMethodAttribute(string globalName)
		{
			GlobalName = globalName;
		}

		public string GlobalName { get; }
	}
}
