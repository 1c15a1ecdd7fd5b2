// Stands in for the CAD application's document event arguments (IntelliCAD.ApplicationServices.DocumentCollectionEventArgs).
using System;

namespace IntelliCAD.ApplicationServices
{
	public class DocumentCollectionEventArgs : EventArgs
	{
		internal DocumentCollectionEventArgs(Document document)
		{
			Document = document;
		}

		public Document Document { get; }
	}
}
