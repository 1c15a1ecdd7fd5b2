// Stands in for the toolkit's event data (Teigha.DatabaseServices.XrefRedirectedEventArgs): an external reference's object redirected to another.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void XrefRedirectedEventHandler(object sender, XrefRedirectedEventArgs e);

	public class XrefRedirectedEventArgs : EventArgs
	{
		public ObjectId OldId { get; internal set; }

		public ObjectId NewId { get; internal set; }
	}
}
