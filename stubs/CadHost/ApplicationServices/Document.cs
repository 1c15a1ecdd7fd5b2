// Stands in for the CAD application's document (IntelliCAD.ApplicationServices.Document): a drawing and its editor.
using System;
using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;

namespace IntelliCAD.ApplicationServices
{
	public class Document
	{
		internal Document(Database database, string name = "Drawing1.dwg")
		{
			Database = database;
			Name = name;
			Editor = new Editor(this);
		}

		public Database Database { get; }
		public Editor Editor { get; }

		/// <summary>The drawing's file name, or Drawing1.dwg for a new drawing.</summary>
		public string Name { get; }

		public TransactionManager TransactionManager => Database.TransactionManager;

		public event DocumentBeginCloseEventHandler BeginDocumentClose;
		public event EventHandler CloseAborted;
		public event EventHandler CloseWillStart;

		/// <summary>Closes the document unless a handler of BeginDocumentClose vetoes it; whether it closes.</summary>
		internal bool Close()
		{
			var e = new DocumentBeginCloseEventArgs();
			BeginDocumentClose?.Invoke(this, e);
			if (e.IsVetoed)
			{
				CloseAborted?.Invoke(this, EventArgs.Empty);
				return false;
			}
			CloseWillStart?.Invoke(this, EventArgs.Empty);
			return true;
		}
	}
}
