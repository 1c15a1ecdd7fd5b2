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

		public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags) : this(globalName)
		{
			LocalizedNameId = localizedNameId;
		}

		/// <summary>The command's local name, which the host runs as well as the global one.</summary>
		public string LocalizedNameId { get; }

		/// <summary>The console host keeps no selection made before a command, so the flags change nothing there.</summary>
		public CommandMethodAttribute(string globalName, CommandFlags flags) : this(globalName)
		{
		}
	}
}
