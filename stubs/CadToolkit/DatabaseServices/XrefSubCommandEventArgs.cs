// Stands in for the toolkit's event data (Teigha.DatabaseServices.XrefSubCommandEventArgs): an external reference subcommand and the blocks it works on.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void XrefSubCommandEndEventHandler(object sender, XrefSubCommandEventArgs e);
	public delegate void XrefSubCommandAbortedEventHandler(object sender, XrefSubCommandEventArgs e);

	public class XrefSubCommandEventArgs : EventArgs
	{
		public int xrefOp { get; internal set; }

		public string[] btrNames { get; internal set; }

		public ObjectId[] btrIds { get; internal set; }

		public string[] paths { get; internal set; }
	}
}
