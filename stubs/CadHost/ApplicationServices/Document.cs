// Stands in for the CAD application's document (IntelliCAD.ApplicationServices.Document): a drawing and its editor.
using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;

namespace IntelliCAD.ApplicationServices
{
	public class Document
	{
		internal Document(Database database)
		{
			Database = database;
			Editor = new Editor(this);
		}

		public Database Database { get; }
		public Editor Editor { get; }

		/// <summary>The drawing's file, in full; a new drawing's name.</summary>
		public string Name { get; internal set; }

		public DocumentLock LockDocument()
		{
			return new DocumentLock();
		}

		/// <summary>The drawing's own transactions.</summary>
		public TransactionManager TransactionManager => Database.TransactionManager;
	}
}
