// Stands in for the toolkit's event data (Teigha.DatabaseServices.SystemVariableChangedEventArgs): a header variable changed.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void SystemVariableChangedEventHandler(object sender, SystemVariableChangedEventArgs e);

	public class SystemVariableChangedEventArgs : EventArgs
	{
		public string Name { get; internal set; }

		public bool Changed { get; internal set; }
	}
}
