// Stands in for the toolkit's layout manager event data (Teigha.DatabaseServices.LayoutRenamedEventArgs).
using System;

namespace Teigha.DatabaseServices
{
	public class LayoutRenamedEventArgs : EventArgs
	{
		internal LayoutRenamedEventArgs()
		{
		}
	}
}
