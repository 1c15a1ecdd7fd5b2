// Stands in for the toolkit's arguments of an object's events (Teigha.DatabaseServices.ObjectEventArgs).
using System;

namespace Teigha.DatabaseServices
{
	public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);

	public class ObjectEventArgs : EventArgs
	{
		internal ObjectEventArgs(DBObject obj)
		{
			DBObject = obj;
		}

		public DBObject DBObject { get; }
	}
}
