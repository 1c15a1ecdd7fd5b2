// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): its events.
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A drawing tells of its reads and saves, of an insert into it and of its end (its first Dispose).
	/// Objects are not opened in modes in the stand-in, so ObjectOpenedForModify is not raised.
	/// </summary>
	public partial class Database
	{
		bool destroyed;

		public event EventHandler DatabaseToBeDestroyed;
		public event EventHandler<ObjectEventArgs> ObjectOpenedForModify;
		public event EventHandler<DatabaseIOEventArgs> DwgFileOpened;
		public event EventHandler<DatabaseIOEventArgs> BeginSave;
		public event EventHandler<DatabaseIOEventArgs> SaveComplete;
		public event EventHandler BeginDxfIn;
		public event EventHandler DxfInComplete;
		public event EventHandler BeginDxfOut;
		public event EventHandler DxfOutComplete;
		public event EventHandler<BeginInsertEventArgs> BeginInsert;
		public event EventHandler InsertEnded;

		protected override void Dispose(bool disposing)
		{
			if (!destroyed)
				DatabaseToBeDestroyed?.Invoke(this, EventArgs.Empty);
			destroyed = true;
		}
	}
}
