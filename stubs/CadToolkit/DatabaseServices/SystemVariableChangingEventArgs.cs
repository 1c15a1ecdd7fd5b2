// Stands in for the toolkit's event data (Teigha.DatabaseServices.SystemVariableChangingEventArgs): a header variable about to change.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void SystemVariableChangingEventHandler(object sender, SystemVariableChangingEventArgs e);

	public class SystemVariableChangingEventArgs : EventArgs
	{
		public string Name { get; internal set; }
	}
}
