// Stands in for the toolkit's event data (Teigha.DatabaseServices.DatabaseIOEventArgs): a drawing file read or written.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void DatabaseIOEventHandler(object sender, DatabaseIOEventArgs e);

	public class DatabaseIOEventArgs : EventArgs
	{
		public string FileName { get; internal set; }
	}
}
