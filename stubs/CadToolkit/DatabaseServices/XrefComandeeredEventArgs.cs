// Stands in for the toolkit's event data (Teigha.DatabaseServices.XrefComandeeredEventArgs): an external reference's drawing taken over.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void XrefComandeeredEventHandler(object sender, XrefComandeeredEventArgs e);

	public class XrefComandeeredEventArgs : EventArgs
	{
		public Database From { get; internal set; }

		public ObjectId Id { get; internal set; }
	}
}
