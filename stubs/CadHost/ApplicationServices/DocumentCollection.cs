// Stands in for the CAD application's documents (IntelliCAD.ApplicationServices.DocumentCollection): the open drawings, one of them active.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Teigha.DatabaseServices;

namespace IntelliCAD.ApplicationServices
{
	public partial class DocumentCollection : IEnumerable
	{
		readonly List<Document> documents = new List<Document>();
		Document active;
		int untitled;

		internal DocumentCollection()
		{
		}

		/// <summary>The drawing commands work on; setting it opens it here if it is not yet, and makes its database the working one.</summary>
		public Document MdiActiveDocument
		{
			get => active;
			internal set
			{
				if (!documents.Contains(value))
					documents.Add(value);
				active = value;
				HostApplicationServices.WorkingDatabase = value.Database;
			}
		}

		public int Count => documents.Count;

		/// <summary>Reads the drawing (the toolkit stand-in's file format) into a new document, which becomes the active one.</summary>
		public Document Open(string fileName, bool forReadOnly)
		{
			var database = new Database(false, false);
			database.ReadDwgFile(fileName, forReadOnly ? FileShare.Read : FileShare.ReadWrite, true, "");
			var document = new Document(database);
			MdiActiveDocument = document;
			return document;
		}

		public IEnumerator GetEnumerator()
		{
			return documents.GetEnumerator();
		}

		/// <summary>The name of the next new drawing: Drawing1.dwg, Drawing2.dwg, ...</summary>
		internal string NextUntitledName()
		{
			return "Drawing" + ++untitled + ".dwg";
		}

		/// <summary>Closes every document, as the host does when a session ends.</summary>
		internal void Close()
		{
			documents.Clear();
			active = null;
			untitled = 0;
		}
	}
}
