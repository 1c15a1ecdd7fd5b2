// Stands in for the toolkit's command flags (Teigha.Runtime.CommandFlags): how a command runs; the console host runs every command alike.
using System;

namespace Teigha.Runtime
{
	[Flags]
	public enum CommandFlags
	{
		Modal = 0,
		Redraw = 1,
		UsePickSet = 2
	}
}
