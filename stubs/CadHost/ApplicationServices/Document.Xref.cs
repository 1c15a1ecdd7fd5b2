// Stands in for the CAD application's document (IntelliCAD.ApplicationServices.Document): the events of the external reference subcommands.
using System;

namespace IntelliCAD.ApplicationServices
{
	public partial class Document
	{
		public event XrefSubcommandPathEventHandler XrefSubcommandAttachItem;
		public event XrefSubcommandPathEventHandler XrefSubcommandOverlayItem;
		public event XrefSubcommandBlockIdEventHandler XrefSubcommandBindItem;
		public event XrefSubcommandBlockIdEventHandler XrefSubcommandDetachItem;
		public event XrefSubcommandBlockIdEventHandler XrefSubcommandReloadItem;
		public event XrefSubcommandBlockIdEventHandler XrefSubcommandUnloadItem;
		public event XrefSubcommandBlockIdPathEventHandler XrefSubcommandPathItem;

		/// <summary>Raises the subcommand's event for each stage of its one item around the work: Start, StartItem, (the work), EndItem, End.</summary>
		internal void RunXrefSubcommand(string subcommand, Teigha.DatabaseServices.ObjectId blockId, string path, Action work)
		{
			foreach (XrefSubcommandActivity activity in new[] { XrefSubcommandActivity.Start, XrefSubcommandActivity.StartItem })
				RaiseXref(subcommand, activity, blockId, path);
			work();
			foreach (XrefSubcommandActivity activity in new[] { XrefSubcommandActivity.EndItem, XrefSubcommandActivity.End })
				RaiseXref(subcommand, activity, blockId, path);
		}

		void RaiseXref(string subcommand, XrefSubcommandActivity activity, Teigha.DatabaseServices.ObjectId blockId, string path)
		{
			switch (subcommand)
			{
				case "Attach":
					XrefSubcommandAttachItem?.Invoke(this, new XrefSubcommandPathEventArgs(activity, path));
					break;
				case "Overlay":
					XrefSubcommandOverlayItem?.Invoke(this, new XrefSubcommandPathEventArgs(activity, path));
					break;
				case "Bind":
					XrefSubcommandBindItem?.Invoke(this, new XrefSubcommandBlockIdEventArgs(activity, blockId));
					break;
				case "Detach":
					XrefSubcommandDetachItem?.Invoke(this, new XrefSubcommandBlockIdEventArgs(activity, blockId));
					break;
				case "Reload":
					XrefSubcommandReloadItem?.Invoke(this, new XrefSubcommandBlockIdEventArgs(activity, blockId));
					break;
				case "Unload":
					XrefSubcommandUnloadItem?.Invoke(this, new XrefSubcommandBlockIdEventArgs(activity, blockId));
					break;
				case "Path":
					XrefSubcommandPathItem?.Invoke(this, new XrefSubcommandBlockIdPathEventArgs(activity, blockId, path));
					break;
			}
		}
	}
}
