// Stands in for the toolkit's event data (Teigha.DatabaseServices.ObjectEventArgs): an event about one object of a database.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);

	public class ObjectEventArgs : EventArgs
	{
		public DBObject DBObject { get; internal set; }
	}
}
