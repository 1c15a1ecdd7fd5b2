// Stands in for the CAD application's event of an external reference subcommand on a file (IntelliCAD.ApplicationServices): its arguments and handler.
using System;

namespace IntelliCAD.ApplicationServices
{
	public delegate void XrefSubcommandPathEventHandler(object sender, XrefSubcommandPathEventArgs e);

	public class XrefSubcommandPathEventArgs : EventArgs
	{
		internal XrefSubcommandPathEventArgs(XrefSubcommandActivity activity, string path)
		{
			Activity = activity;
			Path = path;
		}

		public XrefSubcommandActivity Activity { get; }
		public string Path { get; }
	}
}
