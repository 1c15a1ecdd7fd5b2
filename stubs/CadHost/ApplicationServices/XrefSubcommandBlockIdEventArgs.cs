// Stands in for the CAD application's event of an external reference subcommand on a block (IntelliCAD.ApplicationServices): its arguments and handler.
using System;
using Teigha.DatabaseServices;

namespace IntelliCAD.ApplicationServices
{
	public delegate void XrefSubcommandBlockIdEventHandler(object sender, XrefSubcommandBlockIdEventArgs e);

	public class XrefSubcommandBlockIdEventArgs : EventArgs
	{
		internal XrefSubcommandBlockIdEventArgs(XrefSubcommandActivity activity, ObjectId blockId)
		{
			Activity = activity;
			BlockId = blockId;
		}

		public XrefSubcommandActivity Activity { get; }
		public ObjectId BlockId { get; }
	}
}
