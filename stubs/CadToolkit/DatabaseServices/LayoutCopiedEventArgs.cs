// Stands in for the toolkit's layout manager event data (Teigha.DatabaseServices.LayoutCopiedEventArgs).
using System;

namespace Teigha.DatabaseServices
{
	public class LayoutCopiedEventArgs : EventArgs
	{
		internal LayoutCopiedEventArgs()
		{
		}
	}
}
