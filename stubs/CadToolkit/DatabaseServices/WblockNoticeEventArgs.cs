// Stands in for the toolkit's event data (Teigha.DatabaseServices.WblockNoticeEventArgs): a drawing that objects are written out to.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void WblockNoticeEventHandler(object sender, WblockNoticeEventArgs e);

	public class WblockNoticeEventArgs : EventArgs
	{
		public Database To { get; internal set; }
	}
}
