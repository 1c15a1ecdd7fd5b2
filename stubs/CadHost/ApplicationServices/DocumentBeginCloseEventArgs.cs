// Stands in for the CAD application's close request event (IntelliCAD.ApplicationServices): its handler and arguments.
using System;

namespace IntelliCAD.ApplicationServices
{
	public delegate void DocumentBeginCloseEventHandler(object sender, DocumentBeginCloseEventArgs e);

	public class DocumentBeginCloseEventArgs : EventArgs
	{
		internal DocumentBeginCloseEventArgs()
		{
		}

		internal bool IsVetoed { get; private set; }

		/// <summary>Keeps the document open.</summary>
		public void Veto()
		{
			IsVetoed = true;
		}
	}
}
