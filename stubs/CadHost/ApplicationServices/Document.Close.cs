// Stands in for the CAD application's document (IntelliCAD.ApplicationServices.Document): the events of its closing.
using System;

namespace IntelliCAD.ApplicationServices
{
	public partial class Document
	{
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
