// Stands in for the toolkit's event data (Teigha.DatabaseServices.XrefBeginOperationEventArgs): the start of an external reference operation.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void XrefBeginOperationEventHandler(object sender, XrefBeginOperationEventArgs e);

	public class XrefBeginOperationEventArgs : EventArgs
	{
		public Database From { get; internal set; }

		public string FileName { get; internal set; }
	}
}
