// Stands in for the toolkit's event data (Teigha.DatabaseServices.BeginWblockObjectsEventArgs): the start of writing objects out.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void BeginWblockObjectsEventHandler(object sender, BeginWblockObjectsEventArgs e);

	public class BeginWblockObjectsEventArgs : EventArgs
	{
		public Database From { get; internal set; }

		public IdMapping IdMapping { get; internal set; }
	}
}
