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
		}

		public Database Database { get; }
		public Editor Editor { get; }
	}
}
