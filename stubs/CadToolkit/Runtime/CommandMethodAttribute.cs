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

		public CommandMethodAttribute(string globalName, CommandFlags flags) : this(globalName)
		{
			Flags = flags;
		}

		public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags) : this(globalName, flags)
		{
			GroupName = groupName;
			LocalizedNameId = localizedNameId;
		}

		public string GlobalName { get; }
		public string LocalizedNameId { get; }
		public string GroupName { get; }
		public CommandFlags Flags { get; }
	}
}
