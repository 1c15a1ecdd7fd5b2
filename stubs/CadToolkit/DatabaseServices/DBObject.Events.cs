// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): its own events and reactors, and copying from another.
using System;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public delegate void ObjectClosedEventHandler(object sender, ObjectClosedEventArgs e);

	public class ObjectClosedEventArgs : EventArgs
	{
		internal ObjectClosedEventArgs(ObjectId id)
		{
			Id = id;
		}

		public ObjectId Id { get; }
	}

	/// <summary>
	/// Erasing an object and bringing it back raise Erased (and its drawing's ObjectErased); adding one
	/// to a drawing raises the drawing's ObjectAppended. The stand-in opens, closes and undoes
	/// nothing, so the events of those are not raised.
	/// </summary>
	public abstract partial class DBObject
	{
		public event EventHandler Cancelled;
		public event ObjectEventHandler Copied;
		public event ObjectErasedEventHandler Erased;
		public event EventHandler Goodbye;
		public event EventHandler Modified;
		public event EventHandler ModifiedXData;
		public event EventHandler ModifyUndone;
		public event ObjectClosedEventHandler ObjectClosed;
		public event EventHandler OpenedForModify;
		public event EventHandler Reappended;
		public event ObjectEventHandler SubObjectModified;
		public event EventHandler Unappended;

		void Raise(Database database, bool erasing)
		{
			var args = new ObjectErasedEventArgs(this, erasing);
			Erased?.Invoke(this, args);
			database?.RaiseObjectErased(args);
		}

		/// <summary>The stand-in attaches no transient reactors.</summary>
		public RXObject[] GetTransientReactors()
		{
			return new RXObject[0];
		}

		public override void CopyFrom(RXObject other)
		{
			CopyFrom((DBObject)other);
		}
	}

	public partial class Database
	{
		internal void RaiseObjectErased(ObjectErasedEventArgs args)
		{
			ObjectErased?.Invoke(this, args);
		}

		internal void RaiseObjectAppended(DBObject obj)
		{
			ObjectAppended?.Invoke(this, new ObjectEventArgs(obj));
		}
	}
}
