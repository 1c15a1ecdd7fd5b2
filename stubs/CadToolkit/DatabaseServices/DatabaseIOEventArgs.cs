// Stands in for the toolkit's arguments of a drawing's file events (Teigha.DatabaseServices.DatabaseIOEventArgs).
using System;

namespace Teigha.DatabaseServices
{
	public delegate void DatabaseIOEventHandler(object sender, DatabaseIOEventArgs e);

	public class DatabaseIOEventArgs : EventArgs
	{
		internal DatabaseIOEventArgs(string fileName)
		{
			FileName = fileName;
		}

		public string FileName { get; }
	}
}
