// Stands in for the CAD application's document (IntelliCAD.ApplicationServices.Document): a drawing and its editor.
using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;

namespace IntelliCAD.ApplicationServices
{
	public partial class Document
	{
		internal Document(Database database)
		{
			Database = database;
			Editor = new Editor(this);
			Window = new Windows.Window(Name);
		}

		public Database Database { get; }
		public Editor Editor { get; }

		/// <summary>The drawing's own transactions.</summary>
		public TransactionManager TransactionManager => Database.TransactionManager;
	}
}
