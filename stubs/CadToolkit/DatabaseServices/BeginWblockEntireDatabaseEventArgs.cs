// Stands in for the toolkit's event data (Teigha.DatabaseServices.BeginWblockEntireDatabaseEventArgs): the start of writing a whole drawing out.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void BeginWblockEntireDatabaseEventHandler(object sender, BeginWblockEntireDatabaseEventArgs e);

	public class BeginWblockEntireDatabaseEventArgs : EventArgs
	{
		public Database From { get; internal set; }
	}
}
