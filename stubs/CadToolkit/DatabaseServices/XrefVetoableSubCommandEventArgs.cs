// Stands in for the toolkit's event data (Teigha.DatabaseServices.XrefVetoableSubCommandEventArgs): the start of an external reference subcommand.

namespace Teigha.DatabaseServices
{
	public delegate void XrefSubCommandStartEventHandler(object sender, XrefVetoableSubCommandEventArgs e);

	public class XrefVetoableSubCommandEventArgs : XrefSubCommandEventArgs
	{
	}
}
