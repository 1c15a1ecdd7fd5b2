// Stands in for the CAD application's event of an external reference subcommand that gives a block a new path (IntelliCAD.ApplicationServices): its arguments and handler.
using System;
using Teigha.DatabaseServices;

namespace IntelliCAD.ApplicationServices
{
	public delegate void XrefSubcommandBlockIdPathEventHandler(object sender, XrefSubcommandBlockIdPathEventArgs e);

	public class XrefSubcommandBlockIdPathEventArgs : EventArgs
	{
		internal XrefSubcommandBlockIdPathEventArgs(XrefSubcommandActivity activity, ObjectId blockId, string path)
		{
			Activity = activity;
			BlockId = blockId;
			Path = path;
		}

		public XrefSubcommandActivity Activity { get; }
		public ObjectId BlockId { get; }
		public string Path { get; }
	}
}
