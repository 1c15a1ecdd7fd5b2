// Stands in for the toolkit's layout manager event data (Teigha.DatabaseServices.LayoutEventArgs).
using System;

namespace Teigha.DatabaseServices
{
	public class LayoutEventArgs : EventArgs
	{
		internal LayoutEventArgs()
		{
		}
	}
}
