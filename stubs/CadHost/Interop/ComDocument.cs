// Stands in for the CAD application's COM document object, which plug-ins reach late-bound (dynamic) through Document.GetAcadDocument.
using IntelliCAD.Runtime;

namespace IntelliCAD.Interop
{
	public class ComDocument
	{
		internal ComDocument()
		{
		}

		/// <summary>Runs the text as if typed at the command line: a command name or a LISP expression.</summary>
		public void SendCommand(string command)
		{
			CommandTable.Current.Run(command.Trim());
		}
	}
}
