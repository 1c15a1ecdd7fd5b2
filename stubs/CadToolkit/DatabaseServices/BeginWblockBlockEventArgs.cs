// Stands in for the toolkit's event data (Teigha.DatabaseServices.BeginWblockBlockEventArgs): the start of writing a block out to a new drawing.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void BeginWblockBlockEventHandler(object sender, BeginWblockBlockEventArgs e);

	public class BeginWblockBlockEventArgs : EventArgs
	{
		public Database From { get; internal set; }

		public ObjectId BlockId { get; internal set; }
	}
}
