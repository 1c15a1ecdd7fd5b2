// Stands in for the toolkit's event data (Teigha.DatabaseServices.ObjectErasedEventArgs): an object erased (true) or brought back (false).

namespace Teigha.DatabaseServices
{
	public delegate void ObjectErasedEventHandler(object sender, ObjectErasedEventArgs e);

	public class ObjectErasedEventArgs : ObjectEventArgs
	{
		internal ObjectErasedEventArgs(DBObject obj, bool erased) : base(obj)
		{
			Erased = erased;
		}

		public bool Erased { get; }
	}
}
