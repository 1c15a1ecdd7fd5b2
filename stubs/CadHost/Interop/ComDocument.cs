// Stands in for the CAD application's COM document object, which plug-ins reach late-bound (dynamic) through Document.GetAcadDocument or the COM application's ActiveDocument.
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

		/// <summary>The command line's utility object.</summary>
		public ComUtility Utility => new ComUtility();
	}
}
