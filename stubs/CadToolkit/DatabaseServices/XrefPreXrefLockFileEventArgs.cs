// Stands in for the toolkit's event data (Teigha.DatabaseServices.XrefPreXrefLockFileEventArgs): an external reference's file about to be locked.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void XrefPreXrefLockFileEventHandler(object sender, XrefPreXrefLockFileEventArgs e);

	public class XrefPreXrefLockFileEventArgs : EventArgs
	{
	}
}
