// Stands in for the toolkit's layout manager event data (Teigha.DatabaseServices.PlotStyleTableChangedEventArgs).
using System;

namespace Teigha.DatabaseServices
{
	public class PlotStyleTableChangedEventArgs : EventArgs
	{
		internal PlotStyleTableChangedEventArgs()
		{
		}
	}
}
