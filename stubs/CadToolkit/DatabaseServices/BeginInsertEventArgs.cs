// Stands in for the toolkit's arguments of the start of an insert (Teigha.DatabaseServices.BeginInsertEventArgs).
using System;

namespace Teigha.DatabaseServices
{
	public delegate void BeginInsertEventHandler(object sender, BeginInsertEventArgs e);

	public class BeginInsertEventArgs : EventArgs
	{
		internal BeginInsertEventArgs(Database from)
		{
			From = from;
		}

		/// <summary>The drawing inserted from.</summary>
		public Database From { get; }
	}
}
