// Stands in for the CAD application's document (IntelliCAD.ApplicationServices.Document): its name, file,
// window, user data, lock and COM object.
using System.Collections;
using IntelliCAD.Interop;
using IntelliCAD.Windows;
using Teigha.DatabaseServices;

namespace IntelliCAD.ApplicationServices
{
	public partial class Document
	{
		string untitledName;

		/// <summary>The drawing's file, or DrawingN.dwg while it has none.</summary>
		public string Name => Database.Filename.Length > 0 ? Database.Filename : untitledName ?? (untitledName = Core.Application.DocumentManager.NextUntitledName());

		public bool IsActive => Core.Application.DocumentManager.MdiActiveDocument == this;

		/// <summary>What plug-ins keep with the document, by key.</summary>
		public Hashtable UserData { get; } = new Hashtable();

		public Window Window { get; }

		public DocumentLock LockDocument()
		{
			return new DocumentLock();
		}

		/// <summary>Saves the drawing to the file (the toolkit stand-in's format for every save type); the document takes the file's name.</summary>
		public void SaveAs(string fileName, SaveType saveType, DwgVersion version, bool flag)
		{
			Database.SaveAs(fileName, version);
		}

		public void SaveAs(string fileName)
		{
			Database.SaveAs(fileName, DwgVersion.Current);
		}

		/// <summary>The document's COM object, reached late-bound.</summary>
		public object GetAcadDocument()
		{
			return new ComDocument();
		}
	}
}
