// Stands in for the toolkit's command attribute (Teigha.Runtime): marks a method the host runs as a command.
using System;

namespace Teigha.Runtime
{
	/// <summary>A command by its global name and, when given, its local name (the name the user's language shows).</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class CommandMethodAttribute : Attribute, ICommandLineCallable
	{
		public CommandMethodAttribute(string globalName)
		{
			GlobalName = globalName;
		}

		/// <summary>The console host keeps no selection made before a command, so the flags change nothing there.</summary>
		public CommandMethodAttribute(string globalName, CommandFlags flags) : this(globalName)
		{
		}

		public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags) : this(globalName)
		{
			LocalizedNameId = localizedNameId;
		}

		public string GlobalName { get; }

		/// <summary>The command's local name, which the host runs as well as the global one.</summary>
		public string LocalizedNameId { get; }
	}
}
