// Stands in for the toolkit's event data (Teigha.DatabaseServices.BeginInsertEventArgs): the start of an insert from another drawing.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void BeginInsertEventHandler(object sender, BeginInsertEventArgs e);

	public class BeginInsertEventArgs : EventArgs
	{
		public Database From { get; internal set; }
	}
}
