// Stands in for the toolkit's command flags (Teigha.Runtime.CommandFlags): how a command runs.
using System;

namespace Teigha.Runtime
{
	[Flags]
	public enum CommandFlags
	{
		Modal = 0,
		UsePickSet = 2
	}
}
